/*
 * One calendar event: its row id, subject, and start and end times. FetchCalendarDetails also uses
 * it to pass a time range.
 */
using System;

namespace Grid_API.Service_DTO
{
    public class CalendarDTO
    {
        public int ID { get; set; }
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
