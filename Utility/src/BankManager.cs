/*
 * Keeps a client-side cache of a company's folder tree and document files from the lorrivio WCF
 * service, and carries out browsing, upload, download, rename and delete on it. Folder ids are
 * hierarchical strings: a child's id is its parent's id plus utility.Step more characters, the
 * first three characters are read as the company, and the empty id is the root. The only
 * navigation state is the AddressBar path of folder names. GetCurrentRootId turns that path back
 * into an id and CreateAddressBar builds it from one, so most operations act on the folder the bar
 * names. Most service calls are followed by updates to BankNodes, BankFiles, NodesFiles and
 * ActiveNodeFiles. Browsing methods end by refreshing ChildesNodeName and ActiveNodeFiles for the
 * folder being shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using FormUtility;
using UtilityBase;
using System.Windows;
using System.Windows.Controls;

namespace Utility
{
    public class BankManager
    {
        /// <summary>
        /// Helper shared by all methods; its Step value is the number of characters each tree level
        /// adds to a folder id, used when finding children and parents.
        /// </summary>
        public FormUtility.Utility utility;
        /// <summary>
        /// Folder nodes by id. A key's direct children are the keys that start with it and are
        /// exactly one step longer; e.g. with a step of 3, "001004" is a child of "001".
        /// </summary>
        public Dictionary<string, Node> BankNodes;
        /// <summary>
        /// Documents currently listed: those of the folder being shown, or the matches of the last
        /// Serach. Name lookups in DeleteFile, EditFile, ExportToDirectory and SaveDocumentAndOpen
        /// search only here.
        /// </summary>
        public Dictionary<int, DocumentDetail> ActiveNodeFiles;
        /// <summary>
        /// Every document loaded or added so far, by id; exporting a folder whose file list is
        /// cached reads the file names from here.
        /// </summary>
        public Dictionary<int, DocumentDetail> BankFiles;
        /// <summary>
        /// File ids per folder id. A key being present marks that folder's list as known, which
        /// lets CheckDirectory export from the cache instead of asking the service.
        /// </summary>
        public Dictionary<string, List<int>> NodesFiles;
        LorrivioServiceClient lorrivioService;
        public LorrivioWcfManager WcfManager;
        /// <summary>
        /// Path of folder names starting at "Root" and separated by '/'. It is the only record of
        /// the current folder, which GetCurrentRootId derives from it.
        /// </summary>
        public string AddressBar;
        /// <summary>
        /// Bar saved by Serach and put back by Back.
        /// </summary>
        string BackupAddressBar;
        /// <summary>
        /// Folders whose name contains the last search text, filtered by company access.
        /// </summary>
        public Dictionary<string, Node> SearchedNodes;
        public TreeView BankTreeView;
        /// <summary>
        /// Names of the direct children of the folder last shown; cleared during a search.
        /// </summary>
        public List<string> ChildesNodeName;
        /// <summary>
        /// Company names in the same order as the keys of Mycompanies, so index 0 of each refers to
        /// the same company.
        /// </summary>
        public string[] Companies;
        public string ActiveCompany;
        
        /// <summary>
        /// Copy of the companies the user holds SpacesManagement access to, by company id.
        /// </summary>
        public Dictionary<int, string> Mycompanies;
        /// <summary>
        /// With at least one company, the first is activated, which loads its tree from the
        /// service. With none, the caches are only created empty, and BankTreeView and
        /// ChildesNodeName stay null.
        /// </summary>
        public BankManager(LorrivioServiceClient client, LorrivioWcfManager WcfManager)
        {
            utility = new FormUtility.Utility();
            AddressBar = "";
            BackupAddressBar = "";
            
            try
            {
                this.WcfManager = WcfManager;
                lorrivioService = client;
                
                Mycompanies = new Dictionary<int, string>();
                if (WcfManager.MyCompanies[AccessEnum.SpacesManagement].Count > 0)
                {
                    foreach (int id in WcfManager.MyCompanies[AccessEnum.SpacesManagement].Keys)
                        Mycompanies.Add(id, WcfManager.MyCompanies[AccessEnum.SpacesManagement][id]);

                }
              Companies=  Mycompanies.Values.ToArray();
              if (Companies.Length > 0)
              {
                  // Keys.ToArray()[0] pairs with Companies[0] because both come from enumerating
                  // the same dictionary.
                  ChangeActiveCompany(Companies[0],Mycompanies.Keys.ToArray()[0]);
              }
              else
              {
                  // Empty caches keep later lookups from meeting null when no company is
                  // available.
                  BankNodes = new Dictionary<string, Node>();
                  ActiveNodeFiles = new Dictionary<int, DocumentDetail>();
                  BankFiles = new Dictionary<int, DocumentDetail>();
                  NodesFiles = new Dictionary<string, List<int>>();
              }
            }
            catch(Exception e)
            {
                throw e;
            }
        }
       
        /// <summary>
        /// Drops every cached node, file and file list before reloading, so nothing from the
        /// previous company remains. It then shows the root: its direct children and, because the
        /// root id is empty, an empty file list.
        /// </summary>
        public void ChangeActiveCompany(string Company,int CompanyId)
        {
            ActiveCompany = Company;
            BankTreeView = new TreeView();
            BankNodes = new Dictionary<string, Node>();
            NodesFiles = new Dictionary<string, List<int>>();
            BankFiles = new Dictionary<int, DocumentDetail>();
            ActiveNodeFiles = new Dictionary<int, DocumentDetail>();
            
            UpdateBankNodes(CompanyId);
            UpdateChildNodeName("");
            UpdateActiveNodeFiles("");
        }

        /// <summary>
        /// Rebuilds ChildesNodeName from BankNodes by id prefix and length. With ParentId empty
        /// every key passes the prefix test, so the top-level nodes, which are exactly one step
        /// long, are listed.
        /// </summary>
        public void UpdateChildNodeName(string ParentId)
        {
            ChildesNodeName = new List<string>();
            if (BankNodes != null)
            {
                foreach(string key in BankNodes.Keys)
                {
                    if (key.IndexOf(ParentId) == 0 && key.Length == ParentId.Length + utility.Step)
                        ChildesNodeName.Add(BankNodes[key].Text);
                }
            }
        }

        /// <summary>
        /// Leaves a search or goes up one level. After Serach the bar is empty, so the saved bar is
        /// restored and the same folder is shown again. Otherwise the parent of the current folder
        /// is shown.
        /// </summary>
        public void Back()
        {
            bool direct = false;
            if (AddressBar == "")
            {
                AddressBar = BackupAddressBar;
                direct = true;
            }
            string ParentId = GetCurrentRootId();
            string RootId = ParentId;
            if (direct == false)
            {
                // The parent id is the current id minus its last step; e.g. with a step of 3,
                // "001004" becomes "001".
                RootId = ParentId.Substring(0, ParentId.Length - utility.Step);
            }
            UpdateChildNodeName(RootId);
            UpdateActiveNodeFiles(RootId);
            CreateAddressBar(RootId);
        }

        /// <summary>
        /// Replaces BankNodes with the nodes the service returns for the user. The outer catch
        /// swallows every failure, including the exception thrown by the inner catch. A failed
        /// request leaves the old contents, and a duplicate id stops the filling part-way.
        /// </summary>
        public void UpdateBankNodes(int CompanyId)
        {
            try
            {
                Node[] bankNodes;
                try { 
                bankNodes = lorrivioService.DocumentGetNodes(this.WcfManager.UserId);
                }
                catch 
                {
                    throw new Exception("This is sample so request is limited !");
                }
                // Cleared only after the request has succeeded.
                BankNodes.Clear();

                if (bankNodes != null)
                {
                    foreach (Node node in bankNodes)
                        BankNodes.Add(node.ID, node);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads ActiveNodeFiles for a folder from the service and records the ids in BankFiles
        /// and NodesFiles. The service gets the folder id and its first three characters as the
        /// company, so the root (empty id) fetches nothing and leaves an empty listing. Service
        /// errors are swallowed, keeping whatever documents were added before the failure.
        /// </summary>
        public void UpdateActiveNodeFiles(string ParentId)
        {
            if (ActiveNodeFiles != null)
            {
                ActiveNodeFiles.Clear();
                // A folder already in NodesFiles has its list merged with the new ids; an unseen
                // folder gets the new list.
                if (NodesFiles.Keys.Contains(ParentId)) 
                {
                    List<int> currentFilesId = new List<int>();
                    DocumentDetail[] documents;
                    try
                    {
                        string cmp = ParentId;
                        // cmp is the company prefix: "001004" gives "001".
                        if (cmp.Length > 3)
                            cmp = cmp.Remove(3);
                        if (cmp != "")
                        {
                            documents = lorrivioService.DocumentGetDocumentFiles(this.WcfManager.UserId, ParentId, cmp);
                            if (documents != null)
                            {
                                foreach (DocumentDetail document in documents)
                                {
                                    DocumentDetail d = document;
                                    if (!ActiveNodeFiles.Keys.Contains(d.ID))
                                        ActiveNodeFiles.Add(d.ID, d);
                                    if (!BankFiles.Keys.Contains(d.ID))
                                        BankFiles.Add(d.ID, d);
                                    currentFilesId.Add(d.ID);
                                }
                            }
                        }
                    }
                    catch { }

                    //add if is not exist
                    if(!NodesFiles.Keys.Contains(ParentId))
                        NodesFiles.Add(ParentId, currentFilesId);
                    else
                    {
                        // Adds only ids not already listed, so repeated visits do not duplicate
                        // entries.
                        foreach (int id in currentFilesId)
                        {
                            int i = id;
                            if (!NodesFiles[ParentId].Contains(i))
                                NodesFiles[ParentId].Add(i);
                        }
                    }

                    // Fills ActiveNodeFiles from BankFiles for each fetched id.
                    foreach (int id in currentFilesId)
                    {
                        int i = id;
                        if (!ActiveNodeFiles.Keys.Contains(i))
                            ActiveNodeFiles.Add(i, BankFiles[i]);
                    }
                }
                else
                {
                    List<int> currentFilesId = new List<int>();
                    DocumentDetail[] documents;
                    try
                    {
                        string cmp = ParentId;
                        if (cmp.Length > 3)
                            cmp = cmp.Remove(3);
                        if (cmp != "")
                        {
                            documents = lorrivioService.DocumentGetDocumentFiles(this.WcfManager.UserId, ParentId, cmp);
                            if (documents != null)
                            {
                                foreach (DocumentDetail document in documents)
                                {
                                    DocumentDetail d = document;
                                    if (!ActiveNodeFiles.Keys.Contains(d.ID))
                                        ActiveNodeFiles.Add(d.ID, d);
                                    if (!BankFiles.Keys.Contains(d.ID))
                                        BankFiles.Add(d.ID, d);
                                    currentFilesId.Add(d.ID);
                                }
                            }
                        }
                    }
                    catch { }
                    // ParentId is not in NodesFiles in this branch, so the fetched list is added.
                    if (!NodesFiles.Keys.Contains(ParentId))
                        NodesFiles.Add(ParentId, currentFilesId);
                    else
                        NodesFiles[ParentId] = currentFilesId;

                }
            }
        }

        /// <summary>
        /// Uploads a local directory tree beneath the current folder, then refreshes the bar, child
        /// names and listing for that folder. The current folder id is read again after GetInfo,
        /// but the bar has not changed, so it names the same folder.
        /// </summary>
        public string ImportFromDirectory(string Address)
        {
            System.IO.DirectoryInfo d = new DirectoryInfo(Address);

            GetInfo(d, GetCurrentRootId());
            CreateAddressBar(GetCurrentRootId());
            UpdateChildNodeName(GetCurrentRootId());
            UpdateActiveNodeFiles(GetCurrentRootId());
            return "Directories imported to lorrivio";
        }

        /// <summary>
        /// Creates a node for the directory on the service, uploads its files into that node and
        /// recurses into subdirectories with the new node as parent. Each parent therefore exists
        /// before its children.
        /// </summary>
        private void GetInfo(DirectoryInfo d, string ParentId)
        {
            string node_id = AddNode(d.Name, ParentId);
            List<int> d_files_ids = new List<int>();
            foreach (System.IO.FileInfo f in d.GetFiles())
            {
               int id= AddFile(f.FullName, node_id, true);
               d_files_ids.Add(id);
            }
            // AddFile already records each uploaded id under node_id, so this adds an entry only
            // for a directory without files, giving it an empty list.
            if(!NodesFiles.Keys.Contains(node_id))
                NodesFiles.Add(node_id, d_files_ids);

            foreach (DirectoryInfo _d in d.GetDirectories())
                GetInfo(_d, node_id);

        }

        /// <summary>
        /// Uploads a file into the folder the address bar names.
        /// </summary>
        public int AddFile(string Address)
        {
            return AddFile(Address, GetCurrentRootId(),false);
        }

        /// <summary>
        /// Registers the document's name, company prefix and size with the service, then sends the
        /// bytes. The id used in every cache is the value SendFile returns. The new record goes
        /// into BankFiles, ActiveNodeFiles and the folder's NodesFiles list, which is created if
        /// needed.
        /// </summary>
        public int AddFile(string Address,string ParentId,bool Manualy)
        {
            byte[] _file = utility.LoadContentFromFile(Address);
            string[] ss = Address.Split('\\');
            string cmp = ParentId;
            if (ParentId.Length > 3)
                cmp = ParentId.Remove(3);
            lorrivioService.DocumentAddDocumentFile(WcfManager.UserId, ParentId, utility.GetFileName(Address), cmp, _file.Length);
            int id = WcfManager.SendFile(_file);
            DocumentDetail d = new DocumentDetail();
            d.Name = utility.GetFileName(Address);
            d.ParentNodeID = ParentId;
            d.ID = id;
            if(!BankFiles.Keys.Contains(d.ID))
                BankFiles.Add(d.ID, d);
            if (!ActiveNodeFiles.Keys.Contains(d.ID))
                ActiveNodeFiles.Add(d.ID, d);

            if (NodesFiles.Keys.Contains(ParentId))
            {
                NodesFiles[ParentId].Add(d.ID);
            }
            else
            {
                List<int> curents = new List<int>();
                curents.Add(d.ID);
                NodesFiles.Add(ParentId, curents);
            }
            return id;
        }

        /// <summary>
        /// Deletes the first listed document with this name and removes it from every cache. It
        /// returns a status text instead of throwing.
        /// </summary>
        public string DeleteFile(string FileName)
        {
            try
            {
                bool try_1 = false;
                foreach (DocumentDetail d in ActiveNodeFiles.Values)
                {
                    if (d.Name == FileName)
                    {
                        // The server delete runs first. Any later exception still returns the
                        // error text.
                        lorrivioService.DocumentDeleteDocumentFile(this.WcfManager.UserId, d.ID);
                        BankFiles.Remove(d.ID);
                        if (NodesFiles.Keys.Contains(d.ParentNodeID))
                            NodesFiles[d.ParentNodeID].Remove(d.ID);
                        ActiveNodeFiles.Remove(d.ID);
                        try_1 = true;
                        // Leaving the loop right after removing from ActiveNodeFiles avoids
                        // enumerating a dictionary that has just been changed, which would throw.
                        break;
                    }
                }
                if (try_1)
                    return "File deleted from lorrivio";
                else
                    return "Not deleted from lorrivio";
            }
            catch (Exception)
            {
                return "Error in lorrivio";
            }
        }

        /// <summary>
        /// Renames on the service, then in BankFiles. Any failure comes out as a generic exception,
        /// including a file id missing from BankFiles after the service rename has already
        /// succeeded.
        /// </summary>
        public void RenameFile(int FileId , string NewName)
        {
            try
            {
                lorrivioService.DocumentRenameDocumentFile(this.WcfManager.UserId, FileId, NewName);
                BankFiles[FileId].Name = NewName;
            }
            catch (Exception)
            {
                throw new Exception("Error in lorrivio");
            }
        }

        /// <summary>
        /// Replaces the content of a listed document in the current folder: the new length is sent
        /// first, then the bytes. A name that is not found does nothing, and the local caches are
        /// not changed.
        /// </summary>
        public void EditFile(string FileName,byte[] Content)
        {
            int id=-1;
            string ParentId = GetCurrentRootId();
            foreach (DocumentDetail d in ActiveNodeFiles.Values)
            {
                if (d.Name == FileName && d.ParentNodeID==ParentId)
                {
                    id = d.ID;
                    break;
                }
            }
            if (id > -1)
            {
                lorrivioService.DocumentEditDocumentFile(this.WcfManager.UserId, id, Content.Length);
                WcfManager.SendFile(Content);
            }
        }

        /// <summary>
        /// Returns the id of the direct child of ParentId with this name, or the empty string,
        /// which is also the root id, when there is none. The child's id must be exactly three
        /// characters longer than ParentId.
        /// </summary>
        public string GetNodeId(string ParentId, string Name)
        {
            foreach (string key in BankNodes.Keys)
            {
                if (key.StartsWith(ParentId) && key.Length == ParentId.Length + 3)
                    if (BankNodes[key].Text == Name)
                    {
                        return BankNodes[key].ID;
                    }
            }
            return "";
        }

        /// <summary>
        /// The service assigns the id; the local node stores only the id and text.
        /// </summary>
        public string AddNode(string text,string ParentId)
        {
            string Id = lorrivioService.DocumentAddNode(this.WcfManager.UserId, ParentId, text);
            Node node = new Node();
            node.ID = Id;
            node.Text = text;
            if (!BankNodes.Keys.Contains(Id))
                BankNodes.Add(Id, node);
            return Id;
        }

        public string AddNode(string text)
        {
            return AddNode(text, GetCurrentRootId());
        }

        public void DeleteNode(string text)
        {
            // When no child of the current folder has this name, GetSelectedFolderId returns the
            // current folder's id, and nothing is deleted.
            string Id = GetSelectedFolderId(text);
            if (Id == GetCurrentRootId())
                return;
            lorrivioService.DocumentDeleteNode(this.WcfManager.UserId, Id);
            // The keys are copied first so entries can be removed from BankNodes while looping.
            Dictionary<string, Node> BNodesTemp = new Dictionary<string, Node>();
            foreach (string key in BankNodes.Keys)
            {
                string key_t = key;
                BNodesTemp.Add(key_t, BankNodes[key_t]);
            }
            foreach (string key in BNodesTemp.Keys)
            {
                string key_t = key;
                // The prefix match removes the node and every descendant, with their file lists;
                // e.g. deleting "001004" also removes "001004002".
                if (key_t.IndexOf(Id) == 0)
                {
                    BankNodes.Remove(key_t);
                    NodesFiles.Remove(key_t);
                }
            }
            // Files whose parent folder lies in the removed subtree are dropped from BankFiles by
            // the same prefix test.
            Dictionary<int, DocumentDetail> BFilesTemp = new Dictionary<int, DocumentDetail>();
            foreach (int id in BankFiles.Keys)
                BFilesTemp.Add(id, BankFiles[id]);
            foreach (DocumentDetail d in BFilesTemp.Values)
            {
                if (d.ParentNodeID.IndexOf(Id) == 0)
                {
                    BankFiles.Remove(d.ID);
                }
            }
            string ParentId = GetCurrentRootId();
            UpdateChildNodeName(ParentId);
        }

        public void EditNode(string OldText , string NewText)
        {
            // As in DeleteNode, a name that is not a child of the current folder renames nothing.
            if (GetSelectedFolderId(OldText) == GetCurrentRootId())
                return;
            // GetSelectedFolderId is called again for each use, and each call gives the same id
            // because neither the bar nor BankNodes changes in between.
            Node d = BankNodes[GetSelectedFolderId(OldText)];
            string key=GetSelectedFolderId(OldText);
            lorrivioService.DocumentEditNode(this.WcfManager.UserId, GetSelectedFolderId(OldText), NewText);
            d.Text = NewText;
            // Writing d back keeps the cache correct whether Node is a class or a struct.
            BankNodes[key] = d;
            key = GetCurrentRootId();
            UpdateChildNodeName(key);
        }

        /// <summary>
        /// Finds a direct child of the current folder by name: a node whose id minus its last step
        /// equals the current id. With duplicate names the first node met wins, and with no match
        /// the current folder's own id is returned.
        /// </summary>
        public string GetSelectedFolderId(string FolderName)
        {
            string ParentId = GetCurrentRootId();
            foreach (Node d in BankNodes.Values)
                if (d.Text == FolderName && d.ID.Remove(d.ID.Length - utility.Step) == ParentId)
                {
                    ParentId = d.ID;
                    break;
                }
            return ParentId;
        }

        /// <summary>
        /// Shows a folder chosen by id, by child name, or the root when both are empty; an Id takes
        /// precedence over FolderName. The listing and child names come from the id directly, and
        /// the bar is rebuilt last, so later calls to GetCurrentRootId resolve to this folder.
        /// </summary>
        public void EnterFolder(string FolderName,string Id)
        {
            string ParentId;
            if (Id == "")
            {
                if (FolderName == "")
                    ParentId = "";
                else
                    ParentId = GetSelectedFolderId(FolderName);
            }
            else
                ParentId=Id;
            UpdateChildNodeName(ParentId);
            UpdateActiveNodeFiles(ParentId);
            CreateAddressBar(ParentId);
        }

        /// <summary>
        /// Walks the bar's segments from the root, at each one taking a node with that name whose
        /// parent id is the id found so far. E.g. with a step of 3, node "001" named Sales and node
        /// "001004" named Old, "Root/Sales/Old" gives "" then "001" then "001004". A segment with
        /// no such node leaves the id unchanged.
        /// </summary>
        public string GetCurrentRootId()
        {
            string[] strArray = AddressBar.Split('/');
            string currentRootId = "";
            if (strArray.Length > 0)
            {
                for (int index = 0; index < strArray.Length; ++index)
                {
                    string addressBar = strArray[index];
                    
                    foreach (Node node in BankNodes.Values)
                    {
                        if (addressBar == node.Text && node.ID.Remove(node.ID.Length - utility.Step, utility.Step) == currentRootId)
                        {
                            currentRootId = node.ID;
                            break;
                        }
                    }
                }
            }
            return currentRootId;
        }

        /// <summary>
        /// Builds the bar from an id. The pieces from utility.Splite are joined one by one, and
        /// each joined prefix that is a node id adds that node's name after "Root".
        /// </summary>
        private void CreateAddressBar(string val)
        {
            string[] strArray = utility.Splite(val, utility.Step);
            this.AddressBar = "Root";
            string str1 = "";
            foreach (string str2 in strArray)
            {
                foreach (Node node in BankNodes.Values)
                {
                    if (str1 + str2 == node.ID)
                    {
                        str1 = node.ID;
                       this.AddressBar =this.AddressBar + "/" + node.Text;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same walk as CreateAddressBar, but returns the path and leaves AddressBar
        /// alone.
        /// </summary>
        public string GetAddress(string Id)
        {
            string[] strArray = utility.Splite(Id, utility.Step);
            string adress = "Root";
            string str1 = "";
            foreach (string str2 in strArray)
            {
                foreach (Node node in BankNodes.Values)
                {
                    if (str1 + str2 == node.ID)
                    {
                        str1 = node.ID;
                        adress = adress + "/" + node.Text;
                        break;
                    }
                }
            }
            return adress;
        }

        /// <summary>
        /// Returns all descendants at any depth, not only direct children; callers that need one
        /// level filter by length.
        /// </summary>
        public Dictionary<string, Node> GetChildNodes(string ParentId)
        {
            Dictionary<string, Node> dictionary = new Dictionary<string, Node>();
            foreach (string key in BankNodes.Keys)
            {
                if (key.IndexOf(ParentId) == 0 && key.Length > ParentId.Length)
                    dictionary.Add(key, BankNodes[key]);
            }
            return dictionary;
        }

        /// <summary>
        /// Fills ActiveNodeFiles and SearchedNodes with the documents and folders that match the
        /// text within the company of the current folder.
        /// </summary>
        public void Serach(string FileName)
        {
            string ParentId = GetCurrentRootId();
            // The bar is saved for Back and cleared, so GetCurrentRootId returns the root
            // id during the search. The search scope is the company prefix of the folder that was
            // current.
            BackupAddressBar = AddressBar;
            AddressBar = "";
            if (ParentId.Length > 3) 
            {
                ParentId = ParentId.Remove(3);
            }
            

            DocumentDetail[] ds = lorrivioService.DocumentSearchFileByName(this.WcfManager.UserId, FileName,ParentId);
            ActiveNodeFiles.Clear();
            // Results are kept only for companies the user manages, read from the first three
            // characters of the parent id, or for prefix "000" when the user holds
            // SpacesManagement access. A parent id that does not begin with digits makes int.Parse
            // throw out of this method.
            foreach (DocumentDetail d in ds)
            {
                string ss = d.ParentNodeID ;
                if (ss.Length > 3)
                    ss = ss.Remove(3);
               int i = int.Parse(ss);
               if (WcfManager.MyCompanies[AccessEnum.SpacesManagement].ContainsKey(i)
                    || (WcfManager.MyAccessEnums.Contains(AccessEnum.SpacesManagement) && ss == "000"))
                    ActiveNodeFiles.Add(d.ID, d);
            }

            // Clearing the child names hides the folder view; matching folders go to SearchedNodes
            // instead.
            ChildesNodeName.Clear();
            SearchedNodes = new Dictionary<string, Node>();
            foreach (string key in BankNodes.Keys)
            {
                // Matches folders whose name contains the search text within the scope. E.g. scope
                // "001", key "001004" named Old reports and text Old give company 1, and the
                // folder is kept if company 1 is among the managed companies.
                if (BankNodes[key].Text.IndexOf(FileName) >= 0)
                    if (key.StartsWith(ParentId))
                    {
                        int CompanyId = -100;
                        string cmd = key;
                        if (cmd.Length > 3)
                            cmd = cmd.Remove(3);
                        if (cmd != "")
                            CompanyId = int.Parse(cmd);
                       if (WcfManager.MyCompanies[AccessEnum.SpacesManagement].ContainsKey(CompanyId)
                            || (WcfManager.MyAccessEnums.Contains(AccessEnum.SpacesManagement) && cmd == "666"))
                            SearchedNodes.Add(key, BankNodes[key]);
                    }
            }
        }
        
        /// <summary>
        /// Saves a listed document, or a folder tree, under the local folder root. For a file, an
        /// existing target asks Yes/No. Yes, or a free target, downloads the file and ends the
        /// loop, while No moves on to any later listed entry with the same name.
        /// </summary>
        public void ExportToDirectory(string root, string Name, bool IsFile)
        {
            if (IsFile)
            {
                String[] strs = root.Split(new[] { '\\', '\\' });

                foreach (int d in ActiveNodeFiles.Keys)
                {
                    if (ActiveNodeFiles[d].Name == Name)
                    {
                        // GetPathInFolder throws IOException when the name would lead outside
                        // root.
                        string target = GetPathInFolder(root, Name);
                        if (File.Exists(target))
                        {
                            string message = Name + "\r\n";
                            message+= "file replace ? ";
                            message = message + root + "\\";
                            message += " \r\n ";
                            message += "if you click at yes button is file (deplicat name) replaced , No button : cansel the operation";
                            MessageBoxResult result = MessageBox.Show(message, "Replace file", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                            if (result == MessageBoxResult.Yes)
                            {
                                // A download takes two calls: the service prepares the document
                                // and returns a buffer id, and WcfManager fetches the bytes for
                                // that id.
                                int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, ActiveNodeFiles[d].ID, WcfManager.BufferSize);
                                byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                                utility.SaveContentToFile(result_buffer, target);
                                break;
                            }
                        }
                        else
                        {
                            int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, ActiveNodeFiles[d].ID, WcfManager.BufferSize);
                            byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                            utility.SaveContentToFile(result_buffer, target);
                            break;
                        }
                    }
                }
            }
            else
            {
                // A name that is not a child of the current folder yields the current folder's id,
                // so the current folder itself is exported.
                string Id = GetSelectedFolderId(Name);
                CheckDirectory(root, Id);
            }
        }

        /// <summary>
        /// Recreates one folder under root, named by the node's text, writes its files and recurses
        /// into direct children. Files come from NodesFiles and BankFiles when the folder's list is
        /// cached; otherwise they come from the service, and the results are then cached. Each
        /// existing file asks Yes/No, and No skips only that file.
        /// </summary>
        private void CheckDirectory(string root,string Id)
        {
            if (!Directory.Exists(root))
                Directory.CreateDirectory(root);
            string name = BankNodes[Id].Text;
            string root2 = GetPathInFolder(root, name);
            if (!Directory.Exists(root2))
                Directory.CreateDirectory(root2);
            // A cached list needs each of its ids in BankFiles; otherwise the lookup below throws.
            if (NodesFiles.Keys.Contains(Id))
            {
                List<int> focusedFilesId = NodesFiles[Id];
                foreach (int id in focusedFilesId)
                {
                    string target = GetPathInFolder(root2, BankFiles[id].Name);
                    if (File.Exists(target))
                    {
                        string message = BankFiles[id].Name + "\r\n";
                        message += "file replace ? ";
                        message = message + root2 + "\\";
                        message += " \r\n ";
                        message += "if you click at yes button is file (deplicat name) replaced , No button : cansel the operation";
                        MessageBoxResult result = MessageBox.Show(message, "Replace file", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        if (result == MessageBoxResult.Yes)
                        {
                            int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, id, WcfManager.BufferSize);
                            byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                            utility.SaveContentToFile(result_buffer, target);
                        }
                    }
                    else
                    {
                        int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, id, WcfManager.BufferSize);
                        byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                        utility.SaveContentToFile(result_buffer, target);
                    }
                }
            }
            else
            {
                string cmp = Id;
                if (Id.Length > 3)
                    cmp = cmp.Remove(3);
                DocumentDetail[] focusedFiles = lorrivioService.DocumentGetDocumentFiles(WcfManager.UserId, Id,cmp);
                if (focusedFiles.Length > 0)
                {
                    List<int> currentsFilesId = new List<int>();
                    foreach (DocumentDetail d in focusedFiles)
                    {
                        currentsFilesId.Add(d.ID);
                        if (!BankFiles.Keys.Contains(d.ID))
                            BankFiles.Add(d.ID, d);
                        string target = GetPathInFolder(root2, d.Name);
                        if (File.Exists(target))
                        {
                            string message = d.Name + "\r\n";
                            message += "file replace ? ";
                            message = message + root2 + "\\";
                            message += " \r\n ";
                            message += "if you click at yes button is file (deplicat name) replaced , No button : cansel the operation";
                            MessageBoxResult result = MessageBox.Show(message, "Replace file", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                            if (result == MessageBoxResult.Yes)
                            {
                                int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, d.ID, WcfManager.BufferSize);
                                byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                                utility.SaveContentToFile(result_buffer, target);
                            }
                        }
                        else
                        {
                            int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, d.ID, WcfManager.BufferSize);
                            byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                            utility.SaveContentToFile(result_buffer, target);
                        }
                    }
                    // The list is recorded only when the service returned files, so a folder
                    // without files is queried again on its next export.
                    NodesFiles.Add(Id, currentsFilesId);
                }
            }
            // GetChildNodes returns all descendants; the length test keeps only direct children,
            // and the recursive calls handle their subtrees.
            Dictionary<string, Node> ChildesNodes = GetChildNodes(Id);
            foreach (string key in ChildesNodes.Keys)
            {
                if (ChildesNodes[key].ID.Length == Id.Length + 3)
                    CheckDirectory(root2, ChildesNodes[key].ID);
            }
        }

        /// <summary>
        /// Joins folder and name and checks that the result resolves strictly inside folder,
        /// comparing full paths without case. E.g. folder D:\out with name ..\a.txt resolves to
        /// D:\a.txt, outside D:\out\, and throws IOException. An empty name resolves to the folder
        /// itself and also throws. An empty folder is checked as the root of the current drive.
        /// </summary>
        private static string GetPathInFolder(string folder, string name)
        {
            string path = folder + "\\" + name;
            string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "\\" : folder).TrimEnd('\\', '/') + "\\";
            string fullPath = Path.GetFullPath(path);
            if (fullPath.Length <= fullFolder.Length || !fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Invalid name: " + name);
            return path;
        }

        /// <summary>
        /// Downloads a listed document of the current folder into a temp folder beside the
        /// application and returns its full path, or "" when no such document is listed. Files left
        /// in the temp folder by earlier calls are deleted first, and any that cannot be deleted
        /// are left in place.
        /// </summary>
        private string SaveDocumentAndOpen(string FileName)
        {
            try
            {
                int id=-1;
                string ParentId = GetCurrentRootId();
                foreach (DocumentDetail d in ActiveNodeFiles.Values)
                {
                    if (d.Name == FileName && d.ParentNodeID == ParentId)
                    {
                        id = d.ID;
                        break;
                    }
                }
                if (id > -1)
                {
                    int bufferid = lorrivioService.DocumentRecieveFile(this.WcfManager.UserId, id, WcfManager.BufferSize);
                    byte[] result_buffer = WcfManager.RecieveFile(bufferid);
                    String tempDirectory = System.Windows.Forms.Application.StartupPath + @"\temp";
                    if (!Directory.Exists(tempDirectory))
                        Directory.CreateDirectory(tempDirectory);
                    else
                    {
                        foreach (String tempFile in Directory.GetFiles(tempDirectory))
                        {
                            try { File.Delete(tempFile); }
                            catch { }
                        }
                    }
                    FileInfo saveFileInfo = new FileInfo(GetPathInFolder(tempDirectory, FileName));
                    utility.SaveContentToFile(result_buffer, saveFileInfo.FullName);
                    return saveFileInfo.FullName;
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens the downloaded copy with Process.Start and reports any failure in a message box,
        /// returning false. An unmatched name gives an empty path, which Process.Start rejects by
        /// throwing, so that case also ends here.
        /// </summary>
        public bool ShowDocumentFile(string FileName)
        {
            try
            {
                string FullName = SaveDocumentAndOpen(FileName);
                System.Diagnostics.Process.Start(FullName);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString());
                return false;
            }
        }
    }
}
