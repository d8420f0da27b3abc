// Plain stand-in for the native share plug-in: it prints the three texts that the share sheet would offer.
public class Share {

	public static void CallShare (string handline, string subject, string text) {
		System.Console.WriteLine("share: " + handline + " | " + subject + " | " + text);
	}
}
