/*
 * Runs SQL commands on a caller-supplied connection and reports success as a bool. The command
 * text is pieced together from resource strings, the database name and an address. Each method
 * opens the connection itself and closes it at the end of its try block, so the connection must
 * arrive closed: SqlConnection.Open throws on an open one. Any exception is shown in a message box
 * and turned into false.
 */
namespace Utility
{
    using CustomeControler;
    using Strings;
    using System;
    using System.Data.SqlClient;

    public class BackUpManager
    {
        public BackUpManager()
        {
        }

        public bool BackUpDatabase(SqlConnection connection, string DatabaseName, string Address)
        {
            try
            {
                connection.Open();
                // The three resource strings bracket the name and the address in that order, so
                // both values land in the SQL text exactly as passed.
                string query = ResourceStrings.GetString(1460) + DatabaseName
                    + ResourceStrings.GetString(1496) + Address
                    + ResourceStrings.GetString(1522);
                SqlCommand command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();
                connection.Close();
                return true;
            }
            catch (Exception exception)
            {
                MessageBox messageBox = new MessageBox(exception.Message.ToString());
                messageBox.Show();
                return false;
            }
        }

        public bool RestoreDatabase(SqlConnection connection, string DatabaseName, string Address)
        {
            try
            {
                connection.Open();
                // A fixed command from resources runs first on the same open connection, before
                // the one built from the name and address.
                SqlCommand command = new SqlCommand(ResourceStrings.GetString(1566), connection);
                command.ExecuteNonQuery();
                string query = ResourceStrings.GetString(1590) + DatabaseName
                    + ResourceStrings.GetString(1628) + Address
                    + ResourceStrings.GetString(1660);
                command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();
                connection.Close();
                return true;
            }
            catch (Exception exception)
            {
                MessageBox messageBox = new MessageBox(exception.Message.ToString());
                messageBox.Show();
                return false;
            }
        }
    }
}
