/*
 * Opens the LiteDB database file. With no path given, it uses base.db relative to the working
 * directory.
 */
using LiteDB;

namespace DockerClient.Core.Repository
{
    public class RepositoryConnection
    {
        public LiteDatabase _base;
        string base_path = "base.db";

        public RepositoryConnection(string path = null)
        {
            if (path != null)
            {
                base_path = path;
            }
            _base = new LiteDatabase(base_path);
        }
    }
}
