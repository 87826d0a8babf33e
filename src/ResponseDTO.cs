/*
 * Generic response envelope; Status starts at 1 unless set, and Success sets it to 0.
 */
namespace Grid_API.Service_DTO
{
    public class ResponseDTO<T>
    {
        public int Status { get; set; } = 1;
        public string RCode { get; set; }
        public T RData { get; set; }
    }
}
