namespace AllegroClient.REST_Types
{
    /// <summary>
    /// Lista błędów zwracana przez API
    /// </summary>
    public class Errors
    {
        public Error[] errors { get; set; }

        public class Error
        {
            public string message { get; set; }
            public string userMessage { get; set; }
        }
    }
}
