/*
 * Loads and edits the signed-in user's profile through the service client, and caches the profile
 * picture as a PNG in the useraccount folder under the startup path, named by user id. The
 * constructor fetches the profile, then reads the picture from that cache if it exists, or else
 * downloads it by file id and writes the cache. EditAcount sends profile changes and, given an
 * existing image path, uploads the new picture and rewrites the cache. Both depend on the
 * service's UserId and on its file transfer helpers.
 */
using System.Drawing;
using UtilityBase;


namespace Utility
{
    public class ClientAcountManager
    {
        LorrivioServiceClient client;
        LorrivioWcfManager service;
        public PersonalInfo Myinfo;
        public Image MyImage;
        public FormUtility.Utility utility;
        public ClientAcountManager(LorrivioServiceClient client, LorrivioWcfManager service)
        {
            utility = new FormUtility.Utility();
            this.client = client;
            this.service = service;
            // Any failure while loading the profile or picture is swallowed, so Myinfo and MyImage
            // may still be null after construction.
            try
            {
                this.Myinfo = this.client.AccountGetProfile(this.service.UserId);
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png"))
                {
                    System.IO.FileStream fs = new System.IO.FileStream(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // The picture is copied into a new Bitmap before the loaded image is disposed,
                    // so MyImage does not depend on the stream closed next.
                    using (System.Drawing.Image loaded = System.Drawing.Image.FromStream(fs)) this.MyImage = new System.Drawing.Bitmap(loaded);
                    fs.Close();
                }
                else
                {
                    byte[] image = null;
                    // The server answers with a file id for the transfer. Only a positive id leads
                    // to a download, otherwise image stays null and MyImage ends up null.
                    int FileId = this.client.AccountGetProfileImage(service.UserId, service.BufferSize);
                    if (FileId > 0)
                    {
                        image = this.service.RecieveFile(FileId);
                    }
                    if (image != null)
                    {
                        this.MyImage = this.utility.ImageFrombyte(image);
                        // The downloaded picture is written to the cache so that later
                        // constructions read it from disk instead of the service.
                        System.IO.FileStream fs = new System.IO.FileStream(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        MyImage.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                        fs.Close();
                    }
                    else
                        this.MyImage = null;
                }


            }
            catch
            {
            }
        }

        public void EditAcount(PersonalInfo info, string Address)
        {
            if (info != null)
            {
                this.client.AccountEditProfile(info);

                // The picture is replaced only when Address names an existing file. A null or
                // empty Address changes the profile data alone.
                if (Address != null && Address != "")
                    if (System.IO.File.Exists(Address))
                    {
                        System.Drawing.Image image = Image.FromFile(Address);
                        byte[] ImageByte = this.utility.ImageToByte(image);
                        // The upload is announced with the byte length before SendFile transfers
                        // the bytes.
                        this.client.AccountEditProfileImage(this.service.UserId, ImageByte.Length);
                        this.service.SendFile(ImageByte);
                        this.MyImage = image;

                        // An error deleting the old cached file is ignored, because the Create
                        // mode below overwrites it.
                        try
                        {

                            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png"))
                                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png");
                        }
                        catch { }
                        System.IO.FileStream fs = new System.IO.FileStream(System.Windows.Forms.Application.StartupPath + @"\useraccount\" + this.service.UserId + @".png", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        MyImage.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                        fs.Close();
                    }
            }
        }
    }
}
