// Stand-in for the Facebook SDK for Unity: the request methods of FB.API.
namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST,
    }
}
