/*
 * Maps a page name to the page object that navigates there, using the driver held in the shared
 * context.
 */
namespace Harness.Harness.Steps
{
   using ApplicationPages.Android;
   using OpenQA.Selenium.Support.UI;
   using TechTalk.SpecFlow;

   public class NavigationSteps
   {
      private readonly Context context;

      public NavigationSteps(Context context)
      {
         this.context = context;
      }

      //Hamburger/Main menu pages
      public void GoTo(string pageName)
      {
         // Only "Settings" is handled; any other name falls through and does nothing.
         switch (pageName)
         {
            case "Settings":
               var settingsMenuPage = new SettingsMenuPage(
                  context.Driver);
               settingsMenuPage.GoHere();
               break;
         }
      }
   }
}
