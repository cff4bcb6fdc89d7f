/*
 * Drives the add-casing flow in the UI test harness. One step opens the add form from the list
 * page. The other fills the tire tag and serial number fields with text stamped from the clock.
 * Both steps build their page objects from the driver held in the shared context.
 */
using System;

namespace Harness.Harness.Steps
{
   using OpenQA.Selenium;
   using OpenQA.Selenium.Support.UI;
   using OpenQA.Selenium.Support.Extensions;

   using Polly;
   using ApplicationPages.Android;
   using ApplicationPages.Android.PageObjects;

   public class ManageCasingSteps
   {
      private readonly Context context;

      public ManageCasingSteps(Context context)
      {
         this.context = context;
      }

      public void GoToAddCasing()
      {
         OilAndChemsListPage oilAndChemsListPage =
            new OilAndChemsListPage(context.Driver);

         oilAndChemsListPage.GoHere();

         oilAndChemsListPage.AddButton.Click();
      }

      public void EnterSerialNumber()
      {
         AddEditCasingPage addEditCasingPage = new AddEditCasingPage(context.Driver);

         // Both values come from the clock to the minute, so steps run within the same minute type
         // identical text.
         string tireTag = DateTime.Now.ToString("'NTH'yyyyMMdd HH:mm");
         addEditCasingPage.TireTag.SendKeys(tireTag);
         // The on-screen keyboard is closed after each field, before the next field is used.
         context.Driver.HideKeyboard();

         string serialNumber = DateTime.Now.ToString("yyMMdd HH:mm");
         addEditCasingPage.SerialNumber.SendKeys(serialNumber);
         context.Driver.HideKeyboard();
      }
   }

}
