/*
 * Envelope for insert results: a success flag, a message and the payload.
 */
namespace Grid_API.Service_BusinessLayer
{
    public class CustomResponse<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
