/*
 * Manages the multimedia items a user publishes for companies with multimedia-sender access. When
 * connected and at least one such company exists, the constructor fills Companies, picks the first
 * as ActiveCompany and loads Medias from the server list on the calling thread. AddMultiMedia
 * uploads a file with its schedule for those companies, EditMultiMedia replaces an item's schedule
 * details, and DeleteMultiMedia removes an item. Each of these updates Medias only after its
 * server call returns.
 */
using System;
using System.Collections.Generic;
using UtilityBase;

namespace Utility
{
    public class MultimediaSenderManager
    {
        LorrivioServiceClient client;
        LorrivioWcfManager service;
        public FormUtility.Utility utility;
        public Dictionary<int, MultiMediaDetail> Medias;
        public string[] Companies;
        public string ActiveCompany;
        public MultimediaSenderManager(LorrivioServiceClient client, LorrivioWcfManager manager)
        {
            utility = new FormUtility.Utility();
            service = manager;
            if (manager.IsConnected)
            {
                this.client = client;
                Dictionary<int, String> Companies = this.service.MyCompanies[AccessEnum.ucMultiMediaSender];
                if (Companies.Count > 0)
                {
                    this.Companies = new string[Companies.Count];
                    int i = -1;
                    foreach (int t in Companies.Keys)
                    {
                        i++;
                        this.Companies[i] = Companies[t];
                    }
                    if (this.Companies.Length > 0)
                        this.ActiveCompany = this.Companies[0];

                    // Medias is created only here, so the methods below need a connected manager
                    // with at least one sender company.
                    Medias = new Dictionary<int, MultiMediaDetail>();
                    MultiMediaDetail[] detils = client.MultiMediaGetList (service.UserId);
                    if (detils != null)
                    {
                        foreach (MultiMediaDetail item in detils)
                            Medias.Add(item.ID, item);
                    }


                }
            }
        }
        public bool AddMultiMedia(string Address , DateTime PlayTime , TimeSpan Cycle , bool Repeat)
        {
            try
            {
                byte[] FileContent =  utility.LoadContentFromFile(Address);
                MultiMediaDetail op = new MultiMediaDetail();
                op.Cycle = Cycle;
                op.EveryDay = Repeat;
                op.FileName = utility.GetFileName(Address);
                // The item is published for every company in Companies, not only for
                // ActiveCompany.
                op.OwnerCompanies = Companies;
                op.PlayTime = PlayTime;
                
                // The upload is announced with the byte length before SendFile transfers the
                // content. The id SendFile returns becomes the item's key in Medias.
                this.client.MultiMediaUploadFile(service.UserId, op, FileContent.Length);
               int  FileId=   service.SendFile(FileContent);
               op.ID = FileId;
               // Dictionary.Add throws if that id is already present.
               Medias.Add(FileId, op);
               return true;

            }
            catch(Exception x)
            {
              throw x;
            }
        }
        public bool EditMultiMedia(int  Id,string FileName, DateTime PlayTime, TimeSpan Cycle, bool Repeat)
        {
            try
            {

                // A new detail object is sent without OwnerCompanies, and it replaces the cached
                // entry in Medias.
                MultiMediaDetail op = new MultiMediaDetail();
                op.Cycle = Cycle;
                op.EveryDay = Repeat;
                op.FileName = FileName ;
                op.PlayTime = PlayTime;
                op.ID = Id;
                client.MultiMediaEdit(service.UserId, op);
                Medias[Id] = op;
               

                return true;
            }
            catch (Exception x)
            {
                throw x;
            }
        }
        public bool DeleteMultiMedia(int Id)
        {
            try
            {
                MultiMediaDetail op = new MultiMediaDetail();
                op.ID = Id;
                client.MultiMediaDelete(service.UserId, op);
                // Remove returns false for an id absent from Medias, so deleting an unknown id
                // still returns true once the server call succeeds.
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
