/// <summary>
/// One static bool, false until set, kept for the whole process.
/// </summary>
public static class MMCb {

	public static bool isMM;
}
