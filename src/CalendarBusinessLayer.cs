/*
 * Wraps the calendar data-access calls in the two response envelopes the service returns, and also
 * parses a raw JSON string into an event for a single add-or-update entry point. Each method makes
 * one call on the shared CommonDataAccessLayer instance and passes its result back unchanged.
 * Success is therefore reported whatever that result is, so an update or delete that touched no
 * row still returns Status 0. Insert results go into CustomResponse, and the rest go into
 * ResponseDTO through Success.
 */
using Grid_API.Service_DataAccessLayer;
using Grid_API.Service_DTO;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Grid_API.Service_BusinessLayer
{
    public class CalendarBusinessLayer
    {
        CommonDataAccessLayer commonDataAccessLayer = new CommonDataAccessLayer();

        public string AddUpdateData(string data)
        {
            CalendarDTO appointment;
            // The JSON is decoded as UTF-8 bytes into a CalendarDTO. StartTime and EndTime use the
            // serializer's /Date(milliseconds)/ form.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
                appointment = (CalendarDTO)new DataContractJsonSerializer(typeof(CalendarDTO)).ReadObject(stream);
            // An ID of 0 means a new event, so the id assigned on insert is written back for the
            // return below. For example, the first insert into an empty table returns "1".
            if (appointment.ID == 0)
                appointment.ID = commonDataAccessLayer.InsertCalendarDetails(appointment);
            else
                commonDataAccessLayer.UpdateCalendarDetails(appointment);
            return appointment.ID.ToString();
        }
        public ResponseDTO<List<CalendarDTO>> FetchCalendarDetails(CalendarDTO appointments)
        {
            return Success(commonDataAccessLayer.FetchCalendarDetails(appointments));
        }
        public CustomResponse<string> InsertCalendarDetails(CalendarDTO appointments)
        {
            return new CustomResponse<string> { Success = true, Message = "success", Data = commonDataAccessLayer.InsertCalendarDetails(appointments).ToString() };
        }
        public ResponseDTO<CalendarDTO> FetchEventByID(CalendarDTO appointments)
        {
            return Success(commonDataAccessLayer.FetchEventByID(appointments.ID));
        }
        public ResponseDTO<string> DeleteCalendarEvents(CalendarDTO appointments)
        {
            return Success(commonDataAccessLayer.DeleteCalendarEvents(appointments.ID).ToString());
        }
        public ResponseDTO<string> UpdateCalendarDetails(CalendarDTO appointments)
        {
            return Success(commonDataAccessLayer.UpdateCalendarDetails(appointments).ToString());
        }
        static ResponseDTO<T> Success<T>(T data)
        {
            // Status 0 marks success and replaces the ResponseDTO default of 1.
            return new ResponseDTO<T> { Status = 0, RCode = "success", RData = data };
        }
    }
}
