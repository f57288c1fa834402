// Stand-in for the Google Play services Status class: a type only, so the Result interface compiles.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
