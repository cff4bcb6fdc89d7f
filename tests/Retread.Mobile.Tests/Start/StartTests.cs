/*
 * Checks sign-in from a fresh start through AppOnDevice. The login button stays disabled until
 * both fields are filled, and a wrong password is reported. A good password downloads master data
 * and shows the dashboard, and a restart keeps the user signed in. The second test follows the
 * expired-password path to the update screen, where the rules are checked as the user types, then
 * signs in with the new password.
 */
using Retread.Mobile.Tests.Navigation;

namespace Retread.Mobile.Tests.Start;

/// <summary>The start of the app on the Device, as a user goes through it on the screen.</summary>
[Collection("AppData")]
public class StartTests
{
    [Fact]
    public void TheSeedUserSignsInGetsTheMasterDataAndTheDashboardAndIsStillSignedInAfterARestart()
    {
        using var app = new AppOnDevice();
        Assert.StartsWith("== LoginView", app.Do("screen"));
        app.Do("type 3 admin");
        // With only the username typed, the Log in button is disabled.
        Assert.Contains("Log in  (disabled)", app.Do("screen"));

        app.Do("type 6 wrong");
        app.Do($"tap {app.N("Log in")}");
        Assert.Contains("The username or password is incorrect.", app.Do("screen"));

        app.Do("type 6 Admin123!");
        // The tap's own output shows the master data download in progress.
        Assert.Contains("~ Downloading master data", app.Do($"tap {app.N("Log in")}"));
        Assert.Equal("""
            == DashboardView: Home ==
              1 label   Welcome Anna Admin
              2 button  Collection
              3 button  Receiving
              4 button  LoadTruck
              5 button  Delivery
              6 button  PendingNRTReview
              7 button  TireInquiry
              8 button  InventoryAudit
              9 button  MoveCasings
             10 button  ServiceCheckpoint
             11 button  Settings

            """, app.Do("screen"), ignoreLineEndingDifferences: true);
        // Back does not leave the dashboard, so the signed-in user cannot return to the login
        // screen that way.
        app.Do("back");
        Assert.StartsWith("== DashboardView", app.Do("screen"));

        app.Start();
        Assert.StartsWith("== DashboardView", app.Do("screen"));
    }

    [Fact]
    public void AnExpiredPasswordIsReplacedByOneThatMeetsTheRules()
    {
        using var app = new AppOnDevice();
        app.Do($"tap {app.N("Privacy Policy")}");
        Assert.StartsWith("== PrivacyPolicyPage: Privacy Policy", app.Do("screen"));
        app.Do("back");
        app.Do($"tap {app.N("Terms and Conditions")}");
        Assert.StartsWith("== TermsAndConditionsPage: Terms and Conditions", app.Do("screen"));
        app.Do("back");

        app.Do("type 3 expired");
        app.Do("type 6 Expired123!");
        app.Do($"tap {app.N("Log in")}");
        Assert.StartsWith("== UpdatePasswordView", app.Do("screen"));
        // A lower-case password breaks the rules, and Password1 is refused as an easily guessed
        // word. Update is enabled only once the confirmation field, found by its empty value,
        // matches.
        app.Do("type 2 password1");
        Assert.Contains("  4 label   The password does not meet the rules.", app.Do("screen"));
        app.Do("type 2 Password1");
        Assert.Contains("  4 label   No easily guessed word", app.Do("screen"));
        app.Do("type 2 Renewed123!");
        app.Do($"type {app.N("[]")} Renewed123!");
        Assert.DoesNotContain("disabled", app.Do("screen"));

        app.Do($"tap {app.N("Update")}");
        Assert.Contains("Your password was updated. Please log in again.", app.Do("screen"));
        app.Do("tap 2");
        app.Do("type 3 expired");
        app.Do("type 6 Renewed123!");
        app.Do($"tap {app.N("Log in")}");
        Assert.Contains("Welcome Erin Old", app.Do("screen"));
    }
}
