namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// What the website's auto-login page does once signed in; frmMain posts its name as the
    /// Action.
    /// </summary>
    public enum AutoLoginAction
    {
        GoToHomePage,
        CreateReferral,
        CreateReferralState,
        CreateSecureFile,
        AddFile,
        AddFileToReferral
    }
}
