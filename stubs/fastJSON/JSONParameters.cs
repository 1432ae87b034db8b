// Stand-in for the fastJSON library (fastJSON.JSONParameters): the two serializer switches the game sets.
namespace fastJSON
{
    public sealed class JSONParameters
    {
        /// <summary>Write fastJSON's "$type"/"$types" extensions. Off in every call the game makes; this stand-in never writes them.</summary>
        public bool UseExtensions = true;

        /// <summary>Write members whose value is null; when off they are left out of the JSON text.</summary>
        public bool SerializeNullValues = true;
    }
}
