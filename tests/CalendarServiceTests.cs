/*
 * Runs the built service as a child process against a fresh Grid.db for each test and drives it
 * over HTTP with JSON bodies. xUnit makes a new instance for every test, so the constructor
 * deletes the database, starts the program and waits for its first output line; Dispose then kills
 * the process. Helpers build request bodies by string concatenation and wrap events under the
 * parameter names the operations expect.
 */
using Mono.Data.Sqlite;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace Grid_API.Tests
{
    public class CalendarServiceTests : IDisposable
    {
        const string Address = "http://localhost:8731/CalendarService.svc";
        readonly Process program;

        public CalendarServiceTests()
        {
            File.Delete("Grid.db");
            program = Process.Start(new ProcessStartInfo("mono", "Grid_API.exe " + Address) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the program prints its address, which it does only after the host is
            // open, so no request is sent before startup finishes.
            program.StandardOutput.ReadLine();
        }
        public void Dispose()
        {
            program.Kill();
            program.WaitForExit();
        }
        static string Post(string operation, string body)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(Address + "/" + operation, body);
            }
        }
        static string Event(int id, string subject, int startSecond, int endSecond)
        {
            // Times use the JSON date form in milliseconds, so three zeros are appended to the
            // seconds; for example, 9 becomes Date(9000).
            return "{\"ID\":" + id + ",\"Subject\":\"" + subject + "\",\"StartTime\":\"\\/Date(" + startSecond + "000)\\/\",\"EndTime\":\"\\/Date(" + endSecond + "000)\\/\"}";
        }
        static string Appointments(string operation, string calendarEvent)
        {
            return Post(operation, "{\"appointments\":" + calendarEvent + "}");
        }
        static string FetchData(string data)
        {
            // Backslashes are escaped before quotes so that the backslashes added for quotes
            // aren't doubled. The event JSON travels as a string value.
            return Post("FetchData", "{\"data\":\"" + data.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}");
        }

        [Fact]
        public void IsTokenValidAnswersWhetherTheTokenIsStored()
        {
            // Looks the token up before and after inserting it directly into the shared database
            // file.
            Assert.Contains("\"RCode\":\"False\"", Post("IsTokenValid", "{\"data\":\"abc\"}"));
            SqliteConnection connection = new SqliteConnection("Data Source=Grid.db");
            connection.Open();
            new SqliteCommand("INSERT INTO Tokens VALUES ('abc')", connection).ExecuteNonQuery();
            Assert.Contains("\"RCode\":\"True\"", Post("IsTokenValid", "{\"data\":\"abc\"}"));
        }

        [Fact]
        public void CalendarEventsRoundTrip()
        {
            // The table starts empty, so the two inserts get ids 1 and 2.
            Assert.Contains("\"Data\":\"1\"", Appointments("InsertCalendarDetails", Event(0, "Standup", 9, 10)));
            Assert.Contains("\"Data\":\"2\"", Appointments("InsertCalendarDetails", Event(0, "Review", 14, 15)));
            // The range 8–12 overlaps Standup (9–10) but not Review (14–15).
            string range = Appointments("FetchCalendarDetails", Event(0, "", 8, 12));
            Assert.Contains("Standup", range);
            Assert.DoesNotContain("Review", range);
            Assert.Contains("\"RData\":\"1\"", Appointments("UpdateCalendarDetails", Event(1, "Moved", 11, 12)));
            string moved = Appointments("FetchEventByID", "{\"ID\":1}");
            Assert.Contains("Moved", moved);
            Assert.Contains("Date(11000", moved);
            Assert.Contains("\"RData\":\"1\"", Appointments("DeleteCalendarEvents", "{\"ID\":1}"));
            // After the delete the lookup finds no row, so RData is null.
            Assert.Contains("\"RData\":null", Appointments("FetchEventByID", "{\"ID\":1}"));
        }

        [Fact]
        public void FetchDataAddsThenUpdatesAndReportsBadJson()
        {
            Assert.Contains("\"RData\":\"1\",\"Status\":0", FetchData(Event(0, "Lunch", 12, 13)));
            Assert.Contains("\"RData\":\"1\"", FetchData(Event(1, "Late lunch", 13, 14)));
            Assert.Contains("Late lunch", Appointments("FetchEventByID", "{\"ID\":1}"));
            // Data that isn't JSON gets Status 1 back.
            Assert.Contains("\"Status\":1", FetchData("not json"));
        }
    }
}
