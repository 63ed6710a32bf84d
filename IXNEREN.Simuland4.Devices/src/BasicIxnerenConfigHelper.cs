namespace IXNEREN.Simuland4.Devices;

public static class BasicIxnerenConfigHelper
{
  // "Label" (=Hostname) must start with alphabetical char and can contain zero or more alphanumeric chars and/or dashes (original c#-pattern="^[A-Za-z][A-Za-z0-9-]*$")
	public const string HOSTNAME_PATTERN = "^$|^[a-zA-Z][a-zA-Z0-9-]*$";
}
