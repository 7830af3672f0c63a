/*
 * Keeps the product name, company name and version string in static fields.
 */
namespace PST_Upgrade
{
    static class Message
    {
        internal static string productName = "PrinoVex PST Upgrade";
        internal static string companyName = "PrinoVex Software";
        internal static string productVersion = "2.5.0.0";
    }
}
