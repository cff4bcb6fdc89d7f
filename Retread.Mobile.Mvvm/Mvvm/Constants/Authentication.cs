/*
 * Holds shared authentication constants: two sign-in mode names, key names for auth type, app
 * type, authentication mode and the JWT token, a fixed app type value, the x-api-version header
 * name, and a minimum password length of 8.
 */
namespace Retread.Mobile.Mvvm.Constants;

public static class Authentication
{
    public static readonly string WithPassword = "WithPassword";
    public static readonly string AzureB2C = "AzureB2C";

    public static readonly string AuthenticationType = "AuthType";
    public static readonly string AppType = "AppType";
    public static readonly string AppTypeValue = "BASysMobile";

    public static readonly string AuthenticationMode = "AuthenticationMode";

    public static readonly string RetreadJWTToken = "RetreadJWTToken";
    public static readonly string ApiVersion = "x-api-version";

    public static readonly int MinimumPasswordLength = 8;
}
