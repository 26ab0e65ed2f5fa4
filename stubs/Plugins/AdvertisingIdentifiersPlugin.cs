// Stands in for the native iOS plug-in that the game links in as "__Internal" to read the device's
// advertising identifiers (idfa, idfv) as a JSON object. This device gives none: an empty object.
public static class AdvertisingIdentifiersPlugin
{
	public static string GetAdvertisingIdentifiers()
	{
		return "{}";
	}
}
