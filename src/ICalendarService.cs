/*
 * Declares the calendar service contract, publishing each operation as an HTTP POST that answers
 * in JSON. Request and response wrapping follows the BodyStyle on each operation.
 */
using Grid_API.Service_BusinessLayer;
using Grid_API.Service_DTO;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Grid_API.CalendarService_Layer
{
    [ServiceContract]
    public interface ICalendarService
    {

        /// <summary>
        /// With WrappedRequest, the JSON body must hold the argument under its parameter name, for
        /// example {"data": "..."}, while the ResponseDTO is written unwrapped.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST",
            BodyStyle = WebMessageBodyStyle.WrappedRequest,
            ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<string> IsTokenValid(string data);

        /// <summary>
        /// With Wrapped, both directions are wrapped, so the reply arrives as {"FetchDataResult":
        /// {...}} instead of the bare ResponseDTO.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST",
                       BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<string> FetchData(string data);

        /// <summary>
        /// The body must be {"appointments": {...}}, so renaming this parameter changes what
        /// clients have to send.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST",

               BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<List<CalendarDTO>> FetchCalendarDetails(CalendarDTO appointments);

        /// <summary>
        /// Unlike the other calendar operations, this one returns CustomResponse, so its JSON reply
        /// has a different shape from the ResponseDTO replies.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST",

               BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        CustomResponse<string> InsertCalendarDetails(CalendarDTO appointments);

        [OperationContract()]
        [WebInvoke(Method = "POST",

               BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<CalendarDTO> FetchEventByID(CalendarDTO appointments);

        [OperationContract()]
        [WebInvoke(Method = "POST",

               BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<string> DeleteCalendarEvents(CalendarDTO appointments);

        [OperationContract()]
        [WebInvoke(Method = "POST",

               BodyStyle = WebMessageBodyStyle.Wrapped,
               ResponseFormat = WebMessageFormat.Json)]
        ResponseDTO<string> UpdateCalendarDetails(CalendarDTO appointments);
    }

}
