/*
 * Plain data holder grouping a server, a database and a user id, filled either through the
 * three-argument constructor or field by field.
 */
namespace FolderModels
{
    internal class ConnectionInfo
    {
        #region Public Members
        public string Server;
        public string UserId;
        public string Database;
        #endregion

        #region Constructor
        public ConnectionInfo()
        {

        }
        /// <summary>
        /// Argument order is server, database, user id, which differs from the order the fields are
        /// declared in.
        /// </summary>
        public ConnectionInfo(string server, string database, string userId)
        {
            Server = server;
            Database = database;
            UserId = userId;
        }
        #endregion
    }
}
