/*
 * Logs a user in to a remote HTTP service, trying the first address and then the second, and
 * records which one answered in Type and Server. A login counts as successful when AccountLogin
 * returns an id above zero. After that, SaveUserInfo fills the access, company and unit lookup
 * tables. SendFile and RecieveFile move byte arrays in BufferSize packets. They depend on Client,
 * UserId and BufferSize, which a successful login sets. SetChannel swaps in a new Client each time
 * it runs, so every later call goes to the address set last. LogOut calls the service only while
 * IsConnected is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Net;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ComponentModel;

namespace UtilityBase
{
    public class LorrivioWcfManager
    {
        /// <summary>
        /// Replaced by every SetChannel call, and all service calls go through the current
        /// instance.
        /// </summary>
        public LorrivioServiceClient Client;
        //Basic Info//////////////////////////////
        public string UserName, Password;
        public int UserId;
        public List<AccessEnum> MyAccessEnums;
        /// <summary>
        /// Access level, then company id, then company name.
        /// </summary>
        public Dictionary<AccessEnum, Dictionary<int, string>> MyCompanies;
        /// <summary>
        /// The service's access result re-keyed from byte to AccessEnum, as loaded by SaveUserInfo.
        /// </summary>
        public Dictionary<AccessEnum, AccessCompany[]> CurrentUserAccesses;
        /// <summary>
        /// Access level, then company id, then unit id, then unit name.
        /// </summary>
        public Dictionary<AccessEnum, Dictionary<int, Dictionary<int, string>>> MyUnitsOfCompany;
        /// <summary>
        /// Set true only after a login returns an id above zero, and set back to false by LogOut.
        /// </summary>
        private Boolean _IsConnected = false;
        public bool IsConnected
        {
            get { return _IsConnected; }
        }

        /// <summary>
        /// Packet size in bytes for SendFile and RecieveFile. Most successful logins triple it, for
        /// example 4096 to 12288, but the four-argument constructor's fallback path leaves it at
        /// 4096.
        /// </summary>
        public int BufferSize = 4096;

        /// <summary>
        /// "Network" or "Web" after a login through that address, otherwise empty.
        /// </summary>
        private string Type = "";
        //Network Server Through Internet Address
        private string NetworkA = "http://203.0.113.10/LorrivioService/LorrivioService.svc";
        //Web Server Address
        private string WebServerA = "http://203.0.113.20/LorrivioService/LorrivioService.svc";

        public string Server
        {
            get { return Type; }
        }
        /// <summary>
        /// Builds a channel without logging in, so UserId stays 0 and IsConnected stays false. If
        /// SetChannel fails for the first address, the error is ignored and Client stays unset. If
        /// it fails for the second address, a new Exception is thrown without the original's
        /// details.
        /// </summary>
        public LorrivioWcfManager(string NetworkServer, string WebServer, bool useNetworkServer)
        {
            NetworkA = NetworkServer;
            WebServerA = WebServer;
            if (useNetworkServer == true)
            {
                try
                {
                    SetChannel(NetworkA);
                }
                catch { 
                }
            }
            else
            {
                try
                {
                    SetChannel(WebServerA);
                }
                catch (Exception ex)
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Uses the addresses held in NetworkA and WebServerA. Any exception on the first address
        /// counts as a failed login. Errors on the second address leave the constructor through the
        /// rethrow below.
        /// </summary>
        public LorrivioWcfManager(String Username, String Password)
        {
            try
            {
                // Shadows the field. The field UserId is assigned only after a login succeeds.
                int UserId = 0;
                try
                {
                    SetChannel(NetworkA);
                    UserId = Client.AccountLogin(Username, Password);
                }
                catch
                {
                    UserId = 0;
                }
                bool SendToWan = false;
                if (UserId > 0)
                {
                    SendToWan = true;
                    Type = "Network";
                    this.UserId = UserId;
                    this.UserName = Username;
                    // Type was assigned just above, so this test always holds and BufferSize is
                    // tripled.
                    if (Type == "Network")
                        BufferSize *= 3;
                    // SaveUserInfo reads this.UserId and Client, so both must be set before this
                    // call.
                    SaveUserInfo();
                }
                if (SendToWan)
                {
                    this.UserName = Username;
                    // Password is stored on this path only.
                    this.Password = Password;
                    _IsConnected = true;
                }
                else
                {
                    // Second address. An exception from SetChannel or AccountLogin here ends
                    // construction.
                    SetChannel(WebServerA);
                    UserId = Client.AccountLogin(Username, Password);
                    bool SendToLan = false;
                    if (UserId > 0)
                    {
                        SendToLan = true;
                        Type = "Web";
                        this.UserId = UserId;
                        this.UserName = Username;
                        if (Type == "Web")
                            BufferSize *= 3;
                        SaveUserInfo();
                    }
                    if (SendToLan)
                    {
                        _IsConnected = true;
                    }
                    else
                    {
                        // A zero or negative id leaves the object disconnected with Type empty.
                        _IsConnected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Falls back to the second address only when the first attempt throws. A non-positive id
        /// from the first address ends construction without trying the second. Password is never
        /// stored by this constructor.
        /// </summary>
        public LorrivioWcfManager(String NetworkServer, String WebServer, String Username, String Password)
        {
            NetworkA = NetworkServer;
            WebServerA = WebServer;
            int UserId;
            try
            {
                SetChannel(NetworkA);
                // Placeholder until AccountLogin returns.
                UserId = -1;
                UserId = Client.AccountLogin(Username, Password);
                bool SendToWan = false;
                if (UserId > 0)
                {
                    SendToWan = true;
                    this.UserId = UserId;
                    this.UserName = Username;
                    // BufferSize grows only on this path. The fallback below keeps 4096-byte
                    // packets.
                    BufferSize *= 3;
                    // If this call throws, the catch below logs in again through the second
                    // address, even though UserId and UserName are already set.
                    SaveUserInfo();
                }
                else
                    _IsConnected = false;
                if (SendToWan)
                {
                    _IsConnected = true;
                    // Type is set only after SaveUserInfo has finished without an exception.
                    Type = "Network";
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Errors from this second attempt propagate to the caller.
                    SetChannel(WebServerA);
                    UserId = Client.AccountLogin(Username, Password);
                    bool SendToLan = false;
                    if (UserId > 0)
                    {
                        SendToLan = true;
                        this.UserId = UserId;
                        this.UserName = Username;
                        SaveUserInfo();
                    }
                    if (SendToLan)
                    {
                        Type = "Web";
                        _IsConnected = true;
                    }
                    else
                    {
                        _IsConnected = false;
                    }
                }
                catch (Exception exx) { throw exx; }
            }
        }
        /// <summary>
        /// Rebuilds every table from scratch from AccountGetAccessLevel, so each call replaces what
        /// an earlier call loaded.
        /// </summary>
        private void SaveUserInfo()
        {
            this.MyCompanies = new Dictionary<AccessEnum, Dictionary<int, string>>();
            this.MyUnitsOfCompany = new Dictionary<AccessEnum, Dictionary<int, Dictionary<int, string>>>();
            this.CurrentUserAccesses = new Dictionary<AccessEnum, AccessCompany[]>();
            Dictionary<byte, AccessCompany[]> _AccessResult = new Dictionary<byte, AccessCompany[]>();
            _AccessResult = Client.AccountGetAccessLevel(this.UserId);
            foreach (byte accesscompany in _AccessResult.Keys)
            {
                if (!CurrentUserAccesses.ContainsKey((AccessEnum)accesscompany))
                    CurrentUserAccesses.Add((AccessEnum)accesscompany, _AccessResult[accesscompany]);
                else
                {

                }
            }
            this.MyAccessEnums = new List<AccessEnum>();
            if (this.CurrentUserAccesses != null)
            {
                foreach (AccessEnum myaccess in this.CurrentUserAccesses.Keys)
                {
                    if (!this.MyAccessEnums.Contains(myaccess))
                        this.MyAccessEnums.Add(myaccess);
                    else
                    {

                    }
                    if (!MyCompanies.ContainsKey(myaccess))
                        MyCompanies.Add(myaccess, new Dictionary<int, string>());
                    else
                    {

                    }
                    if (!MyUnitsOfCompany.ContainsKey(myaccess))
                        MyUnitsOfCompany.Add(myaccess, new Dictionary<int, Dictionary<int, string>>());
                    else
                    {

                    }
                    // Each company the user reaches at this access level. When an id repeats, the
                    // first name seen is kept.
                    foreach (AccessCompany CompanyAccess in this.CurrentUserAccesses[myaccess])
                    {
                        if (!this.MyCompanies[myaccess].ContainsKey(CompanyAccess.CompanyName.Id))
                            this.MyCompanies[myaccess].Add(CompanyAccess.CompanyName.Id, CompanyAccess.CompanyName.Name);
                        else
                        {

                        }
                        // Gathers this entry's units by id, keeping the first name for each id and
                        // ignoring the int values. They are then merged into the company's table.
                        // For example, if company 5 is listed twice at one level with units {1,2}
                        // and {2,3}, it ends up with units 1, 2 and 3.
                        Dictionary<int, string> MyUnits = new Dictionary<int, string>();
                        if (!this.MyUnitsOfCompany[myaccess].ContainsKey(CompanyAccess.CompanyName.Id))
                            this.MyUnitsOfCompany[myaccess].Add(CompanyAccess.CompanyName.Id, new Dictionary<int, string>());
                        else
                        {

                        }
                        foreach (KeyValuePair<IdName, int> companyunit in CompanyAccess.Units)
                            if (!MyUnits.ContainsKey(companyunit.Key.Id))
                                MyUnits.Add(companyunit.Key.Id, companyunit.Key.Name);
                            else
                            {

                            }
                        foreach (int unit in MyUnits.Keys)
                            if (!this.MyUnitsOfCompany[myaccess][CompanyAccess.CompanyName.Id].ContainsKey(unit))
                                this.MyUnitsOfCompany[myaccess][CompanyAccess.CompanyName.Id].Add(unit, MyUnits[unit]);
                            else
                            {

                            }
                    }
                }
            }
        }
        /// <summary>
        /// Sends the data as full BufferSize packets followed by the remainder, each call carrying
        /// a start offset and an exclusive end offset. For example, 10000 bytes at 4096 are sent as
        /// [0,4096), [4096,8192) and [8192,10000). When the length is an exact multiple, or zero,
        /// the last call sends an empty array with start equal to end. Returns
        /// CompleteSendToServer's value, or -1 if that call throws. Errors from the packet calls
        /// propagate.
        /// </summary>
        public int SendFile(byte[] fileContent)
        {
            int PacketSize = BufferSize;
            int NumberOfPackets = fileContent.Length / PacketSize;
            // One buffer is refilled for each full packet before it is sent.
            byte[] bytes = new byte[PacketSize];
            for (int i = 0; i < NumberOfPackets; i++)
            {
                for (int j = 0; j < PacketSize; j++)
                {
                    bytes[j] = fileContent[(i * PacketSize) + j];
                }
                Client.PacketSendToServer(this.UserId, i * PacketSize, (i + 1) * PacketSize, bytes);
            }
            int packetrest = fileContent.Length - (PacketSize * NumberOfPackets);
            bytes = new byte[packetrest];
            for (int i = 0; i < packetrest; i++)
            {
                bytes[i] = fileContent[(NumberOfPackets * PacketSize) + i];
            }
            Client.PacketSendToServer(this.UserId, NumberOfPackets * PacketSize, fileContent.Length, bytes);
            int DownQueue;
            try
            {
                DownQueue = Client.CompleteSendToServer(this.UserId);
            }
            catch
            {
                DownQueue = -1;
            }
            return DownQueue;
        }

        delegate void ReportProgressDelegate(int progress);
        private Waiting Waiting;
        private void ReportProgressInvoke(int progress)
        {
            Waiting.progressBar1.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, new Action(
            delegate()
            {
                Waiting.progressBar1.Value = progress;
            }));
        }
        private BackgroundWorker backgroundWorker;
        private void backgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Waiting.progressBar1.Value = e.ProgressPercentage;
            Waiting.PersentLbl.Content = e.ProgressPercentage.ToString() + " %";
        }
        private void backgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void backgroundWorkerDowork(object sender, DoWorkEventArgs e)
        {

        }
        private bool MalaisBackgrounWorkerWorking;
        /// <summary>
        /// Asks for each packet by its start offset and copies PacketSize bytes from it. It then
        /// always makes one more request at the remainder's offset, even when the remainder is 0.
        /// Each reply must hold at least as many bytes as are copied from it, or the copy throws
        /// IndexOutOfRangeException. For example, FileSize 10000 with BufferSize 12288 means no
        /// full packets and one request at offset 0 that copies 10000 bytes. A size of zero or
        /// below returns null without calling the service.
        /// </summary>
        public byte[] RecieveFile(int FileSize)
        {
            if (FileSize > 0)
            {
                int PacketSize = BufferSize;
                int NumberOfPackets = FileSize / PacketSize;
                byte[] Bytes = new byte[FileSize];

                for (int i = 0; i < NumberOfPackets; i++)
                {
                    byte[] CurrentPacketBytes = Client.PacketSendToClient(this.UserId, i * PacketSize);
                    for (int j = 0; j < PacketSize; j++)
                    {
                        Bytes[(i * PacketSize) + j] = CurrentPacketBytes[j];
                    }
                }
                int packetrest = FileSize - (PacketSize * NumberOfPackets);
                byte[] CurrentPacketBytess = Client.PacketSendToClient(this.UserId, PacketSize * NumberOfPackets);
                for (int i = 0; i < packetrest; i++)
                {
                    Bytes[i + (PacketSize * NumberOfPackets)] = CurrentPacketBytess[i];
                }
                // Called only after every packet has been copied.
                Client.CompleteSendToClient(this.UserId);
                return Bytes;
            }
            else
                return null;
        }

        /// <summary>
        /// Does nothing without a Client or when not connected. If AccountLogOut throws,
        /// IsConnected stays true.
        /// </summary>
        public void LogOut()
        {
            if (Client != null)
            {
                if (_IsConnected)
                {
                    Client.AccountLogOut(this.UserId);
                    _IsConnected = false;
                }
            }
        }
        /// <summary>
        /// Builds a basic HTTP binding with UTF-8 text encoding and size limits mostly at
        /// int.MaxValue, so large packets fit in one message. It then creates a new Client for the
        /// address. Constructing a WCF client does not contact the server, so an unreachable
        /// address shows up at the first service call.
        /// </summary>
        private void SetChannel(string Adrr)
        {
            BasicHttpBinding myBinding = new BasicHttpBinding();
            myBinding.Name = "LorrivioHttpService";
            myBinding.CloseTimeout = TimeSpan.FromMinutes(5.0);
            myBinding.OpenTimeout = TimeSpan.FromSeconds(30.0);
            myBinding.ReceiveTimeout = TimeSpan.FromMinutes(10.0);
            myBinding.SendTimeout = TimeSpan.FromMinutes(10.0);
            myBinding.BypassProxyOnLocal = false;
            myBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            myBinding.MaxBufferPoolSize = int.MaxValue;
            myBinding.MaxReceivedMessageSize = int.MaxValue;
            myBinding.MessageEncoding = WSMessageEncoding.Text;
            myBinding.TextEncoding = Encoding.UTF8;
            myBinding.MaxBufferSize = int.MaxValue;
            myBinding.UseDefaultWebProxy = false;
            myBinding.ReaderQuotas.MaxDepth = 1024;
            myBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            myBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            // The only reader quota below int.MaxValue apart from MaxDepth.
            myBinding.ReaderQuotas.MaxBytesPerRead = 65536;
            myBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            EndpointAddress endpoint = new EndpointAddress(Adrr);
            Client = new LorrivioServiceClient(myBinding, endpoint);
            // Replaces the process-wide default proxy used by WebRequest, with the current user's
            // network credentials. This affects later WebRequest calls anywhere in the process,
            // while this binding has UseDefaultWebProxy set to false.
            WebRequest.DefaultWebProxy = new WebProxy("proxy.corp.example:8080", false) { Credentials = CredentialCache.DefaultNetworkCredentials };
        }
    }
}
