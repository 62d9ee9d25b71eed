namespace LauncherGenerator
{
    /// <summary>
    /// A product-list group, such as "WEB" or "DESKTOP", with the platform chosen in it.
    /// </summary>
    public class Edition
    {
        public string Name { get; set; }
        public Platform SelectedPlatform { get; set; }
    }
}
