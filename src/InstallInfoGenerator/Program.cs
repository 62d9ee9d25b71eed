namespace InstallInfoGenerator
{
    class Program
    {
        // Stores the SDK flags into InstallInfo.xml in the current folder. ReCheck passes the
        // platform as the one argument.
        static void Main(string[] args)
        {
            SDK sdk = new SDK();
            XMLParser parser = new XMLParser();
            parser.XMLParses("SDK", "ASPNETCore31", sdk.IsASPNETCore31Installed.ToString());
            parser.XMLParses("SDK", "NET50", sdk.IsNET50Installed.ToString());
            parser.XMLParses("SDK", "NET60", sdk.IsNET60Installed.ToString());
        }
    }
}
