/*
 * Fetches the user's multimedia list for companies with multimedia-reader access and keeps a local
 * copy of each file in the multimedia folder under the startup path. When connected and at least
 * one such company exists, the constructor fills Companies from the access map, picks the first as
 * ActiveCompany and starts a background thread running LoadActiveMultimedia. That method rebuilds
 * Medias from the server list and downloads each file whose cached copy is missing. The cached
 * copy is named by media id followed by the file name. Playback opens a cached path through the
 * shell, and deletion updates the server and Medias.
 */
using System;
using System.Collections.Generic;
using UtilityBase;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace Utility
{
    public class MultimediaReciever
    {
        LorrivioServiceClient client;
        LorrivioWcfManager service;
        public FormUtility.Utility utility;
        public  Dictionary<int,MultiMediaDetail>  Medias;
        public  string[] Companies;
        public  string ActiveCompany;
        public MultimediaReciever(LorrivioServiceClient client,LorrivioWcfManager manager)
        {
            utility = new FormUtility.Utility();
            service = manager;
            if (manager.IsConnected)
            {
                this.client = client;
                Dictionary<int, String> Companies = this.service.MyCompanies[AccessEnum.ucMultiMediaReader];
                if (Companies.Count > 0)
                {
                    this.Companies = new string[Companies.Count];
                    // i starts at -1 and is incremented before use, so the names fill the array
                    // from index 0 in key enumeration order.
                    int i = -1;
                    foreach (int t in Companies.Keys)
                    {
                        i++;
                        this.Companies[i] = Companies[t];
                    }
                    if (this.Companies.Length > 0)
                        this.ActiveCompany = this.Companies[0];
                    // The load runs on its own thread, so Medias can be null or only partly filled
                    // when callers read it right after construction.
                    Thread thread = new Thread(new ThreadStart(this.LoadActiveMultimedia));
                    thread.Start();
                   
                  

                }
            }
        }
        public void LoadActiveMultimedia()
        {
            // Any error, including a failed download, ends the loop silently and leaves Medias
            // holding the entries added so far.
            try
            {

                Medias = new Dictionary<int, MultiMediaDetail>();
                MultiMediaDetail[] details = client.MultiMediaGetList(service.UserId);
                if (details != null)
                {
                    foreach (MultiMediaDetail item in details)
                      {
                          Medias.Add(item.ID, item);
                          // Example: id 7 with file name clips\a.mp4 maps to multimedia\7a.mp4
                          // under the startup path, the same name that GetMultimediaFile writes.
                          string address=   Application.StartupPath + @"\multimedia\"+item.ID.ToString()+ Path.GetFileName(item.FileName);
                          if (!File.Exists(address))
                          {
                              GetMultimediaFile(item.ID, item.FileName);
                          }
                      }


                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Downloads the file through a server file id, creates the multimedia folder when it is
        /// absent, writes the bytes and returns the full path. It returns an empty string when
        /// nothing was received, and rethrows exceptions to the caller.
        /// </summary>
        private string GetMultimediaFile(int MediaId, string FileName)
        {
            try
            {
                int FileId = client.MultiMediaGetFile(service.UserId, MediaId, service.BufferSize);
                byte[] packs = service.RecieveFile(FileId);
                if (packs != null)
                {
                    string Path = Application.StartupPath + @"\multimedia" ;
                    if (!Directory.Exists(Path))
                        Directory.CreateDirectory(Path );
                    FileInfo newFile = new FileInfo(Path + "\\" + MediaId.ToString() + System.IO.Path.GetFileName(FileName));
                    utility.SaveContentToFile(packs, newFile.FullName);
                    return newFile.FullName;
                }
                else
                    return "";
            }
            catch (Exception x)
            {
               throw x;
            }
        }
        /// <summary>
        /// Opens an existing file with its associated program through the shell and returns true. A
        /// missing path returns false.
        /// </summary>
        public bool ShowMultimediaMedia(string Address)
        {
            try
            {
                if (File.Exists(Address))
                {
                    System.Diagnostics.Process.Start(Address);
                    return true;
                }
                return false;
            }
            catch (Exception x)
            {
                throw x;
            }
        }
        /// <summary>
        /// Removes the item on the server first, and Medias changes only if that call does not
        /// throw. The cached file stays on disk.
        /// </summary>
        public bool DeleteMultiMedia(int Id)
        {
            try
            {
                MultiMediaDetail op = new MultiMediaDetail();
                op.ID = Id;
                client.MultiMediaDelete(service.UserId, op);
                Medias.Remove(Id);
                return true;
            }
            catch (Exception x)
            {
                throw x;
            }
        }
    }
}
