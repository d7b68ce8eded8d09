using System;
using System.Collections.Generic;
using System.Text;







namespace Updater
{
    /// <summary>
    /// کلاس مدیریت برقراری ارتباط و ارسال و دریافت پکت های اطلاعاتی
    /// </summary>
    public class LorrivioWcfManager
    {
        #region Veriables

        /// <summary>
        /// مشخصه برقراری ارتباط
        /// </summary>
        private bool isConnected;

        /// <summary>
        /// کارفرمای کلاینت
        /// </summary>
        public LorrivioServiceClient Client;

        /// <summary>
        /// مشخصه اندازه بسته
        /// </summary>
        public int BufferSize = 4096;

        /// <summary>
        /// آدرس سرور مورد نظر 
        /// </summary>
        private string server = String.Empty;

        /// <summary>
        /// نام کاربری
        /// </summary>
        public string UserName;

        /// <summary>
        /// رمز ورود
        /// </summary>
        public string Password;

        /// <summary>
        /// شماره کاربری
        /// </summary>
        public int UserId;

        /// <summary>
        /// لیست دسترسی های کاربر
        /// </summary>
        public List<AccessEnum> MyAccessEnums;

        /// <summary>
        /// لیست شرکت هایی که کاربر به آن ها دسترسشی دارد
        /// </summary>
        public Dictionary<AccessEnum, Dictionary<int, string>> MyCompanies;

        /// <summary>
        /// لیست دسترسی های کاربر
        /// </summary>
        public Dictionary<AccessEnum, AccessCompany[]> CurrentUserAccesses;

        public Dictionary<AccessEnum, Dictionary<int, Dictionary<int, string>>> MyUnitsOfCompany;

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public string Server
        {
            get { return server; }
        }

        #region Server Settings For 1Ext And 2Ext

        /// <summary>
        /// آدرس سرور شرکت
        /// </summary>
        string ServerNetworkAddress = "http://server.example/LorrivioServicetest/LorrivioService.svc";

        /// <summary>
        /// آدرس سرور برن شبکه ای
        /// </summary>
        string ServerWebAddress = "http://server.example/LorrivioServicetest/LorrivioService.svc";

        #endregion

        /// <summary>
        /// مشخصه ارسال بسته های اطلاعاتی
        /// </summary>
        bool Sended = false;

        #endregion

        #region Constructor
        /// <summary>
        /// سازنده کلاس خورردار از پارامتر
        /// </summary>
        /// <param Name="NetworkServer">نام سرور شرکت</param>
        /// <param Name="WebServer">نام سرور برن</param>
        /// <param Name="ConnectoNetworkServer">نوع سرورمتصل شونده</param>
        public LorrivioWcfManager(string NetworkServer, string WebServer, bool ConnectoNetworkServer)
        {
            // The addresses are kept even if connecting fails, so they always reflect the
            // arguments rather than the field defaults.
            ServerNetworkAddress = NetworkServer;
            ServerWebAddress = WebServer;
            if (ConnectoNetworkServer)
            {
                // Failure on the office-server path is swallowed, so Client stays null; LogOut
                // checks for that before using it.
                try
                {
                    InitializeService(ServerNetworkAddress);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    InitializeService(ServerWebAddress);
                }
                catch (Exception)
                {
                    // On the internet-server path any failure surfaces as a bare Exception, and
                    // the original cause and message are not kept.
                    throw new Exception();
                }
            }
        }
        #endregion

        #region Methods

        #region SendFile

        /// <summary>
        /// متد ارسال فایل
        /// </summary>
        /// <param Name="FileContent">آرایه بایتی فایل مورد نظر</param>
        /// <returns></returns>
        public int SendFile(byte[] fileContent)
        {

            // محاسبه اندازه بسته
            int BlockSize = BufferSize;

            //محاسبه تعداد بسته های تقسیم مجدد
            int BlockCount = fileContent.Length / BlockSize;
            // ارسال بسته های اولیه

            //آرایه بایتی بسته های اطلاعاتی
            byte[] FileBlock = new byte[BlockSize];

            //ارسال بسته های اولاس به سرور
            for (int i = 0; i < BlockCount; i++)
            {
                // FileBlock is reused for every full block, so each block's bytes are overwritten
                // in place before the call. For example, with 10000 bytes and BufferSize 4096
                // there are 2 full blocks, covering offsets 0–4096 and 4096–8192.
                for (int j = 0; j < BlockSize; j++)
                    FileBlock[j] = fileContent[i * BlockSize + j];
                // The start and end offsets sent with each block are byte positions in the file,
                // with the end offset exclusive.
                Client.PacketSendToServer(UserId, i * BlockSize, (i + 1) * BlockSize, FileBlock);
            }



            //محاسبه پاقیمانده بسته های تقسیم 
            int Remainder = fileContent.Length - BlockSize * BlockCount;

            //آرایه باقیمانده بسته های اطلاعاتی 
            FileBlock = new byte[Remainder];


            //ارسال بسته های اصلی 
            for (int i = 0; i < Remainder; i++)
                FileBlock[i] = fileContent[BlockCount * BlockSize + i];
            // The tail block is always sent, even when Remainder is 0, in which case it is an
            // empty array for the range Length..Length. In the 10000-byte example it is 1808 bytes
            // for 8192–10000. A null fileContent throws before anything is sent.
            Client.PacketSendToServer(UserId, BlockCount * BlockSize, fileContent.Length, FileBlock);

            //حذف بسته های ارسالی
            int Result;
            // Only the completion call is guarded. Failures while sending packets propagate to the
            // caller instead of producing -1.
            try
            {
                Result = Client.CompleteSendToServer(UserId);
            }
            catch
            {
                Result = -1;
            }
            // The result is the server's completion value, or -1 if that call threw.
            return Result;
        }
        #endregion

        /// <summary>
        /// متد بای گرفتن فایل
        /// </summary>
        /// <param Name="FileSize">حجم فایل</param>
        /// <returns>فایل دریافتی</returns>
        public byte[] RecieveFile(int FileSize)
        {
            // A size of zero or less makes no service call and returns null, not an empty array.
            if (FileSize > 0)
            {
                //محاسبه اندازه هر بسته هم اندازه بسته های ارسالی
                int BlockSize = BufferSize;

                //محاسبه تعداد پکتها
                int BlockCount = FileSize / BlockSize;

                // BufferSize must match the block size the server uses, because offsets are
                // requested as multiples of it.
                byte[] FormFile = new byte[FileSize];
                for (int i = 0; i < BlockCount; i++)
                {
                    // Each returned block must hold at least BlockSize bytes, or the copy throws
                    // IndexOutOfRangeException.
                    byte[] FileBlock = Client.PacketSendToClient(UserId, i * BlockSize);
                    for (int j = 0; j < BlockSize; j++)
                        FormFile[i * BlockSize + j] = FileBlock[j];
                }

                //محاسبه پاقیمانده
                int Remainder = FileSize - BlockSize * BlockCount;

                //دریافت باقی بستتههای اطلاعاتی
                byte[] FileBlock1 = Client.PacketSendToClient(UserId, BlockSize * BlockCount);
                // For the tail, only the first Remainder bytes are used. For example, FileSize
                // 10000 gives 2 full blocks and 1808 tail bytes starting at offset 8192.
                for (int i = 0; i < Remainder; i++)
                    FormFile[i + BlockSize * BlockCount] = FileBlock1[i];

                //پایان ارسال بسته های اطلاعاتی
                Client.CompleteSendToClient(UserId);
                // CompleteSendToClient runs only if every packet call succeeded. An exception
                // skips it.
                return FormFile;

            }
            return null;
        }
        #endregion

        #region LogOut

        /// <summary>
        /// متد خروج از سیستم
        /// </summary>
        public void LogOut()
        {
            // Client is null when construction swallowed a connection failure.
            if (Client != null) // check that initialization was successful
            {
                if (isConnected == true)
                {
                    // The flag is cleared after the service call succeeds. If AccountLogOut
                    // throws, isConnected stays true and a later LogOut retries it.
                    Client.AccountLogOut(UserId);
                    isConnected = false;
                }
            }
        }
        #endregion

        #region InitializeService

        /// <summary>
        /// متد آماده سازی باسطه اتصالاتی
        /// </summary>
        /// <Param Name="ServerAddress">آدرس سرور</Param>
        private void InitializeService(string ServerAddress)
        {
            // A new binding and client are built for each call, and the new client replaces any
            // existing one in Client.
            System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
            binding.Name = "basichttpbinding";
            binding.CloseTimeout = TimeSpan.FromMinutes(1);
            binding.OpenTimeout = TimeSpan.FromSeconds(30);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(1);
            binding.SendTimeout = TimeSpan.FromMinutes(1);
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;
            // Size limits are raised to int.MaxValue so that large byte-array packets and strings
            // are not rejected by the default quotas.
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MessageEncoding = System.ServiceModel.WSMessageEncoding.Text;
            binding.TextEncoding = System.Text.Encoding.UTF8;
            // This binding does not use the system default proxy, so the proxy set below does not
            // apply to Client.
            binding.UseDefaultWebProxy = false;
            binding.ReaderQuotas.MaxDepth = 1024;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = 16384;
            binding.ReaderQuotas.MaxNameTableCharCount = 16384;

            System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(ServerAddress);
            Client = new LorrivioServiceClient(binding, endpoint);

            // This replaces WebRequest.DefaultWebProxy for the whole process, which affects every
            // other WebRequest that relies on the default proxy.
            System.Net.WebProxy proxy = new System.Net.WebProxy("http://172.16.1.5:8080", false);
            proxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
            System.Net.WebRequest.DefaultWebProxy = proxy;
        }
        #endregion

        #region Delegates

        private delegate void myUpdate(int progress);

        #endregion

    }
}
