/*
 * Holds the mobile service address, application key and sender ID as compile-time string
 * constants.
 */
namespace VELSAVEL
{
	public static class Constants
	{
    public const string ApplicationURL = @"https://mobile-service.example/";
    public const string ApplicationKey = @"YOUR_APPLICATION_KEY";
    public const string SenderID = "YOUR_SENDER_ID";
	}
}
