/*
 * Stores calendar events and tokens in the SQLite file Grid.db, opening a new connection for every
 * call through Run. The static constructor creates both tables before the class is first used;
 * apart from the integer ID, no column declares a type. Each public method gives Run its SQL, its
 * positional values and a delegate that executes the command and shapes the result. Events reads
 * rows into CalendarDTO lists for the range and id lookups.
 */
using Grid_API.Service_DTO;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Grid_API.Service_DataAccessLayer
{
    public class CommonDataAccessLayer
    {
        static CommonDataAccessLayer()
        {
            Run("CREATE TABLE IF NOT EXISTS Tokens (Token); CREATE TABLE IF NOT EXISTS Calendar (ID INTEGER PRIMARY KEY, Subject, StartTime, EndTime)", c => c.ExecuteNonQuery());
        }
        public bool IsTokenValid(string token)
        {
            return Run("SELECT 1 FROM Tokens WHERE Token = @p0", c => c.ExecuteScalar() != null, token);
        }
        public List<CalendarDTO> FetchCalendarDetails(CalendarDTO range)
        {
            // Overlap test: an event matches if it starts before the range ends and ends after the
            // range starts. Here @p0 is range.StartTime and @p1 is range.EndTime, so a range of
            // 8–12 catches 9–10 but not 14–15.
            return Events("WHERE StartTime < @p1 AND EndTime > @p0 ORDER BY StartTime", range.StartTime, range.EndTime);
        }
        public CalendarDTO FetchEventByID(int id)
        {
            return Events("WHERE ID = @p0", id).FirstOrDefault();
        }
        public int InsertCalendarDetails(CalendarDTO appointment)
        {
            // Both statements run on one command and connection, so last_insert_rowid returns the
            // row just inserted.
            return Run("INSERT INTO Calendar (Subject, StartTime, EndTime) VALUES (@p0, @p1, @p2); SELECT last_insert_rowid()",
                c => Convert.ToInt32(c.ExecuteScalar()), appointment.Subject, appointment.StartTime, appointment.EndTime);
        }
        public int UpdateCalendarDetails(CalendarDTO appointment)
        {
            // Returns the number of rows changed, which is 0 when no row has that ID.
            return Run("UPDATE Calendar SET Subject = @p0, StartTime = @p1, EndTime = @p2 WHERE ID = @p3",
                c => c.ExecuteNonQuery(), appointment.Subject, appointment.StartTime, appointment.EndTime, appointment.ID);
        }
        public int DeleteCalendarEvents(int id)
        {
            return Run("DELETE FROM Calendar WHERE ID = @p0", c => c.ExecuteNonQuery(), id);
        }
        List<CalendarDTO> Events(string condition, params object[] values)
        {
            // The condition is appended after the fixed column list, and its @p names bind to
            // values in order.
            return Run("SELECT ID, Subject, StartTime, EndTime FROM Calendar " + condition, c =>
            {
                List<CalendarDTO> events = new List<CalendarDTO>();
                using (SqliteDataReader reader = c.ExecuteReader())
                    while (reader.Read())
                        events.Add(new CalendarDTO { ID = reader.GetInt32(0), Subject = reader[1] as string, StartTime = reader.GetDateTime(2), EndTime = reader.GetDateTime(3) });
                return events;
            }, values);
        }
        static T Run<T>(string sql, Func<SqliteCommand, T> execute, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=Grid.db"))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] is DateTime time ? time.ToLocalTime() : values[i]);
                return execute(command);
            }
        }
    }
}
