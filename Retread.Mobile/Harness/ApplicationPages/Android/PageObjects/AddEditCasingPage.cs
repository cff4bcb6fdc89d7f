using OpenQA.Selenium;
using OpenQA.Selenium.Appium.Android;
using OpenQA.Selenium.Appium.PageObjects;
using OpenQA.Selenium.Appium.PageObjects.Attributes;
using OpenQA.Selenium.Support.PageObjects;
using OpenQA.Selenium.Support.Extensions;

using Polly;

namespace Harness.ApplicationPages.Android.PageObjects
{
   /// <summary>
   /// Page object for the casing form; the element ids must match the automation ids set on the
   /// form's controls.
   /// </summary>
   class AddEditCasingPage
   {
      //Data entry
      [AndroidFindBy(Id = "tireTag")]
      public AndroidElement TireTag { get; set; }

      [AndroidFindBy(Id = "serialNumber")]
      public AndroidElement SerialNumber { get; set; }

      [AndroidFindBy(Id = "vehicleNumberButton")]
      public AndroidElement VehicleNumberButton { get; set; }

      [AndroidFindBy(Id = "vehicleNumberEntry")]
      public AndroidElement VehicleNumberEntry { get; set; }

      public AddEditCasingPage(AndroidDriver<AndroidElement> driver)
      {
         // Each element is looked up when it is used rather than here, so
         // building this object before the form opens does not fail.
         PageFactory.InitElements(driver,
            this, new AppiumPageObjectMemberDecorator());
      }

      /// <summary>
      /// Left empty; no navigation is needed because the form is opened by the add button.
      /// </summary>
      public void GoHere()
      { }
   }
}
