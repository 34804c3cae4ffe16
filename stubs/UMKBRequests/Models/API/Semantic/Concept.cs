// Replaces the outside UMKBRequests library: src/ names this type but calls none of its members.
namespace UMKBRequests.Models.API.Semantic
{
    public class Concept
    {
    }
}
