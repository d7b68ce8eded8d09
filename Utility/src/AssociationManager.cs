/*
 * Opens a LorrivioWcfManager session with the given credentials and keeps its service client only
 * when it reports a connection, otherwise the client field stays null.
 */
using UtilityBase;
using System.Windows.Forms;

namespace Utility
{
    public class AssociationManager
    {
        LorrivioServiceClient client;
            public AssociationManager(string Username , string Password)
            {
                LorrivioWcfManager service=new LorrivioWcfManager(Username,Password);
                if(service.IsConnected)
                    client=service.Client;
                else
                {
                }
            }
        
    }
}
