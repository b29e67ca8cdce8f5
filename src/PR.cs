/// <summary>
/// Product tags that TutoGui.MppEcgAbout compares with glo.productTag. Each value is the plain number that
/// the rest of the code uses for the same button, box or line shown or hidden for the same
/// editions.
/// </summary>
public static class PR {
	// The about box adds the purchase lines (guiName[266], [371]) for two editions; the demo
	// editions 3 and 15 are the pair that the code tests together, in this order, for purchase and
	// trial (Startup.cs:596, WWWTextWindow.cs:3103).
	public const int PMWX3Q5 = 3;
	// The second of that pair, and the one that also greys Sync AV in the level 58 panel: of 3 and
	// 15 only 15 reaches level 58 (with userTag 15, TutoGui.LicenceNotices.cs:92-93).
	public const int MPPWK2Y2T2 = 15;
	// The three app editions that drop the user name and licence days and take their own box
	// style: 10, 11 and 16 (TutoGui.LicenceNotices.cs:357, TutoGui.ScoreNotices.cs:416). The web link below the box is
	// hidden for 10, 11, 16, 17, level 60, 18 and level 71 in this order (TutoGui.FeedbackQuitNotices.cs:394), and
	// TutoGui.MppEcgAbout.cs:729 names its tags in the same places.
	public const int PMWY2K7 = 10;
	// Second of the app editions (TutoGui.FeedbackQuitNotices.cs:394).
	public const int PMWY22 = 11;
	// Third of the app editions (TutoGui.FeedbackQuitNotices.cs:394).
	public const int MPPWK2Y9 = 16;
	// The tag next to level 60 in the web-link test (TutoGui.FeedbackQuitNotices.cs:394).
	public const int PMWY2009 = 17;
	// The tag next to level 71 in the web-link test (TutoGui.FeedbackQuitNotices.cs:394).
	public const int RUTAOKJ = 18;
}
