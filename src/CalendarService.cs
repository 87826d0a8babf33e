/*
 * Exposes the calendar web operations by handing each request to the business or data layer and
 * returning that layer's response object to the caller. Token checks go to a CommonDataAccessLayer
 * held in a field of the service instance. Every other operation creates a new
 * CalendarBusinessLayer per call, so no business-layer state carries over between requests.
 * FetchData is the only operation that catches exceptions here and turns them into response text.
 */
using Grid_API.Service_BusinessLayer;
using Grid_API.Service_DataAccessLayer;
using Grid_API.Service_DTO;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace Grid_API.CalendarService_Layer
{
    public class CalendarService : ICalendarService
    {
        public CalendarService()
        {
        }
        readonly WebOperationContext responseCtx = WebOperationContext.Current;

        CommonDataAccessLayer commonDataAccessLayer = new CommonDataAccessLayer();
        /// <summary>
        /// Status is set to 0 whatever the check returns, so callers must read the outcome from
        /// RCode, which holds the string form of the data layer's result.
        /// </summary>
        public ResponseDTO<string> IsTokenValid(string data)
        {
            return new ResponseDTO<string> { Status = 0, RCode = commonDataAccessLayer.IsTokenValid(data).ToString() };
        }
        public ResponseDTO<string> FetchData(string data)
        {
            // Status and RCode are assigned only on success, so on failure they keep whatever
            // values a new ResponseDTO starts with.
            ResponseDTO<string> returnData = new ResponseDTO<string>();
            CalendarBusinessLayer calendarBusinessLayer = new CalendarBusinessLayer();
            try
            {
                returnData.RData = calendarBusinessLayer.AddUpdateData(data);
                returnData.Status = 0;
                returnData.RCode = "success222222222";
            }
            catch (Exception ex)
            {
                // The exception message becomes RCode, followed by a line break and the same
                // message again, so the caller receives the error as text rather than as a fault.
                returnData.RCode = ex.Message;
                returnData.RCode += System.Environment.NewLine;
                returnData.RCode += ex.Message;
            }

            return returnData;
        }
        /// <summary>
        /// This and the following operations return the business layer's response unchanged,
        /// including any status or error it sets.
        /// </summary>
        public ResponseDTO<List<CalendarDTO>> FetchCalendarDetails(CalendarDTO appointments)
        {
            return new CalendarBusinessLayer().FetchCalendarDetails(appointments);
        }
        public CustomResponse<string> InsertCalendarDetails(CalendarDTO appointments)
        {
            return new CalendarBusinessLayer().InsertCalendarDetails(appointments);
        }
        public ResponseDTO<CalendarDTO> FetchEventByID(CalendarDTO appointments)
        {
            return new CalendarBusinessLayer().FetchEventByID(appointments);
        }
        public ResponseDTO<string> DeleteCalendarEvents(CalendarDTO appointments)
        {
            return new CalendarBusinessLayer().DeleteCalendarEvents(appointments);
        }
        public ResponseDTO<string> UpdateCalendarDetails(CalendarDTO appointments)
        {
            return new CalendarBusinessLayer().UpdateCalendarDetails(appointments);
        }
    }
}
