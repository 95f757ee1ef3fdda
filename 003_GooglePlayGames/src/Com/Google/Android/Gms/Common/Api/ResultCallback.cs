/*
 * Callback whose onResult receives a finished result of type R, where R must implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
public partial interface ResultCallback<R> where R: global::Com.Google.Android.Gms.Common.Api.Result
{
    void onResult(R arg_Result_1);
} // ResultCallback

} // Com.Google.Android.Gms.Common.Api
