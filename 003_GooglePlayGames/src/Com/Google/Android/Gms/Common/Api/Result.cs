/*
 * Every API result exposes its Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
public partial interface Result 
{
    global::Com.Google.Android.Gms.Common.Api.Status getStatus();
} // Result

} // Com.Google.Android.Gms.Common.Api
