namespace LauncherGenerator
{
    /// <summary>
    /// A platform by the name the product list shows, such as "Windows Forms".
    /// </summary>
    public class Platform
    {
        public string Name { get; set; }
    }
}
