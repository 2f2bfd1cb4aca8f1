// Stands in for the iPhone speaker plugin, a device plugin that does nothing on this machine.
public class iPhoneSpeaker {
	public static void ForceToSpeaker() {}
}
