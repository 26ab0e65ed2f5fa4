// Stands in for the crash-report SDK's uploader: there are no crash reports kept, so an upload
// sends nothing.
public static class CrashReporter
{
	public static void UploadCrashReports()
	{
	}
}
