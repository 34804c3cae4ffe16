// Replaces the outside UMKBRequests library: only the members that src/ calls.
namespace UMKBRequests
{
    public static class Consts
    {
        public const string ContentTypeJson = "application/json";
    }
}
