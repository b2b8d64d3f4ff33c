namespace PowerShellUniversal
{
    /// <summary>
    /// The browser location of the page that raised a dashboard event.
    /// </summary>
    public class Location
    {
        public string Href { get; set; }
        public string PathName { get; set; }
        public string Search { get; set; }
    }
}
