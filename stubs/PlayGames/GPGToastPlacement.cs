// Stand-in for the Google Play Games plug-in: where the service's pop-ups show.
public enum GPGToastPlacement
{
	Top,
	TopCenter,
	Bottom,
	Center
}
