/*
 * Keeps client-side caches of settings lookup data fetched through a LorrivioServiceClient and
 * wraps the service's settings, budget and association calls for the forms. The constructor fills
 * most caches at once: fields, delivery and packet types with their second-level types, machine
 * types, materials, and, depending on access keys in WcfManager, access levels, posts and post
 * access. Machines and Personals stay null until UpdaeMachines and UpdatePrsonals fill them, so
 * those must run before the Machine_ and User_ methods that touch them. Mutating methods call the
 * service first and then patch the matching cache, or WcfManager's MyCompanies and
 * MyUnitsOfCompany, so callers see the change without reloading. Most Get methods skip the caches
 * and return a fresh dictionary built from the service reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UtilityBase;
using System.Windows;

namespace Utility
{
    /// <summary>
    /// A single instance is meant to be shared: every cache is a public field that callers read
    /// directly, and the mutating methods below keep those fields in step with the service.
    /// </summary>
    public class SettingManager
    {        
        /// <summary>
        /// A value type, so a Machine read out of Machines is a copy; changing it alters nothing in
        /// the cache until it is written back, which is what Machine_Edite does.
        /// </summary>
        public struct Machine 
        {
            /// <summary>
            /// Key of the innermost level of Machines.
            /// </summary>
            public int Id;
            /// <summary>
            /// Set from the service detail in UpdaeMachines; Machines itself is keyed by the unit
            /// id of the loop that loaded it.
            /// </summary>
            public int UnitId;
            /// <summary>
            /// Key of the middle level of Machines; filled from MachineDetail.TypeId.
            /// </summary>
            public int MachineTypeId;
            public string Name;
            /// <summary>
            /// Mirrors MachineDetail.ProductionCapacity; Machine_Edite maps it back to that field.
            /// </summary>
            public double ProductCapacity;
            /// <summary>
            /// Mirrors MachineDetail.KwhInTon, and KCalInKg below mirrors KcalInKg.
            /// </summary>
            public double KWInTon;
            public double KCalInKg;
            public double AvailableTime;
        }

        /// <summary>
        /// Every service call in the class goes through this client, nearly always passing
        /// WcfManager.UserId first.
        /// </summary>
        public LorrivioServiceClient Client;
        /// <summary>
        /// Supplies UserId and the access-keyed company and unit maps that several methods read and
        /// patch.
        /// </summary>
        public LorrivioWcfManager WcfManager;

        /// <summary>
        /// Null until UpdatePrsonals assigns a list, so User_Add, User_Edit and User_Delete need
        /// UpdatePrsonals to have run first.
        /// </summary>
        public List<PersonalInfo> Personals;
        /// <summary>
        /// Assigned only when MyCompanies holds AccessEnum.سیستم with at least one company;
        /// otherwise it stays null.
        /// </summary>
        public Dictionary<string, string> Accesses;
        /// <summary>
        /// Field id to name, filled once in the constructor; Field_GetAllField fetches again
        /// instead of reading this.
        /// </summary>
        public Dictionary<int, string> Fields;
        public Dictionary<int, string> MachineTypes;
        /// <summary>
        /// Machine type id to (material id to name). A type whose material list came back null gets
        /// no entry, which Material_Add handles by creating one.
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> Materials;

        /// <summary>
        /// Delivery type id to name; Deivery_Add, Deivery_Delete and Delivery_Rename keep it in
        /// step with the service.
        /// </summary>
        public Dictionary<int, string> DeliveryTypes;
        public Dictionary<int, string> PacketTypes;
        /// <summary>
        /// Delivery type id to (second type id to name). The constructor gives every cached
        /// delivery type an entry, empty when the user lacks AccessEnum.مدیریت_فروش.
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> DeliverySecondTypes;
        /// <summary>
        /// Packet type id to (second type id to name), built like DeliverySecondTypes; Packet_Add
        /// adds the entry PacketSecond_Add later indexes.
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> PacketSecondTypes;

        /// <summary>
        /// Unit id to machine type id to machine id to Machine. Null until UpdaeMachines runs, and
        /// Machine_Add indexes it without a null check.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, Machine>>> Machines;
        public FormUtility.Utility utility;

        public Dictionary<int, string> SelectedDeliveryTypes;
        public Dictionary<int, Dictionary<int, Dictionary<int, Machine>>> SelectedMachines;

        /// <summary>
        /// User name to access name to AccessCompany[]. The constructor replaces the null here with
        /// an empty dictionary; an empty inner dictionary marks a user whose levels have not been
        /// fetched.
        /// </summary>
        public Dictionary<string, Dictionary<string, AccessCompany[]>> UsersAccess = null;
        /// <summary>
        /// Post id to name; set only when CurrentUserAccesses holds AccessEnum.امور_صنف with a
        /// non-empty array.
        /// </summary>
        public Dictionary<int, string> Posts = null;
        /// <summary>
        /// Post id to (access name to int), loaded under the same condition as Posts;
        /// User_EditPostAccess requires it to be non-null.
        /// </summary>
        public Dictionary<int, Dictionary<string, int>> PostAccess = null;

        /// <summary>
        /// All the service reads below run synchronously in order, so construction costs one call
        /// per delivery type, packet type, machine type and post, plus the fixed list calls.
        /// </summary>
        public SettingManager(LorrivioServiceClient client, LorrivioWcfManager service)
        {
            utility = new FormUtility.Utility();
            Client = client;
            WcfManager = service;

            // Both ifs must hold; checking ContainsKey first avoids the KeyNotFoundException the
            // indexer would throw for a missing key.
            if (WcfManager.MyCompanies.ContainsKey(AccessEnum.سیستم))
                if (WcfManager.MyCompanies[AccessEnum.سیستم].Count > 0)
                {
                    Accesses = Client.Setting_Users_GetAllAccessLevels(WcfManager.UserId);
                }
            
            // Gated on CurrentUserAccesses, whose values are arrays checked with Length, whereas
            // the MyCompanies check above tests the company count.
            if (WcfManager.CurrentUserAccesses.ContainsKey(AccessEnum.امور_صنف))
                if (WcfManager.CurrentUserAccesses[AccessEnum.امور_صنف].Length > 0)
                {
                    // ToDictionary throws if the service returns two posts with the same Id.
                    Posts = Client.Setting_Users_GetPosts(WcfManager.UserId).ToDictionary((e) => e.Id, (e) => e.Name);
                    PostAccess = new Dictionary<int, Dictionary<string, int>>();
                    foreach (int e in Posts.Keys)
                    {
                        // The empty placeholder added here is overwritten at once by the service
                        // result below, so each post id ends with whatever
                        // Setting_Users_GetPostAccess returns.
                        if (!PostAccess.ContainsKey(e))
                            PostAccess.Add(e, new Dictionary<string,int>());
                        PostAccess[e] = client.Setting_Users_GetPostAccess(WcfManager.UserId, e);
                    }
                }

            // Starts empty; entries are added per user by UpdatePrsonals, User_Add and
            // User_UpdateAccessLevels.
            UsersAccess = new Dictionary<string, Dictionary<string, AccessCompany[]>>();
            Fields = new Dictionary<int, string>();
            IdName[] list = Client.Setting_Department_GetAllFields();
            // A null reply leaves Fields empty; on a duplicate id the first name wins, since later
            // ones fail the ContainsKey test.
            if (list != null)
            {
                foreach(IdName li in list)
                    if (!Fields.ContainsKey(li.Id))
                        Fields.Add(li.Id, li.Name);
            }

            DeliveryTypes = new Dictionary<int, string>();
            IdName[] DeliveryList = Client.Setting_Department_GetDeliveryTypes();
            // Same pattern as Fields: null means no delivery types, and duplicate ids keep the
            // first name.
            if (DeliveryList != null)
            {
                foreach (var DelivList in DeliveryList)
                {
                    if (!DeliveryTypes.ContainsKey(DelivList.Id))
                        DeliveryTypes.Add(DelivList.Id, DelivList.Name);
                }
            }

            PacketTypes = new Dictionary<int, string>();
            IdName[] PacketList = Client.Setting_Department_GetPacketTypeList();
            // Null reply leaves PacketTypes empty; duplicates keep the first name.
            if (PacketList != null)
            {
                foreach (var PacketList2 in PacketList)
                {
                    if (!PacketTypes.ContainsKey(PacketList2.Id))
                        PacketTypes.Add(PacketList2.Id, PacketList2.Name);
                }
            }

            // Only delivery types already in DeliveryTypes get an entry here, so this must follow
            // the DeliveryTypes load above.
            DeliverySecondTypes = new Dictionary<int, Dictionary<int, string>>();
            foreach (int DelivTypesKey in DeliveryTypes.Keys)
            {
                if (!DeliverySecondTypes.ContainsKey(DelivTypesKey))
                    DeliverySecondTypes.Add(DelivTypesKey, new Dictionary<int, string>());
                // The entry exists either way; only its contents depend on the access key, so
                // later lookups by a cached delivery type id never miss.
                if (WcfManager.CurrentUserAccesses.ContainsKey(AccessEnum.مدیریت_فروش))
                {
                    // One service call per delivery type; a null reply leaves that type's entry
                    // empty.
                    IdName[] DelivList = Client.Setting_Department_GetSecondDeliveryType(WcfManager.UserId, DelivTypesKey);
                    if (DelivList != null)
                    {
                        foreach (IdName li in DelivList)
                            if (!DeliverySecondTypes[DelivTypesKey].ContainsKey(li.Id))
                                DeliverySecondTypes[DelivTypesKey].Add(li.Id, li.Name);
                    }
                }
            }

            // Mirrors the delivery block above: one entry per cached packet type, filled only
            // under AccessEnum.مدیریت_فروش.
            PacketSecondTypes = new Dictionary<int, Dictionary<int, string>>();
            foreach (int PackTypesKey in PacketTypes.Keys)
            {
                if (!PacketSecondTypes.ContainsKey(PackTypesKey))
                    PacketSecondTypes.Add(PackTypesKey, new Dictionary<int, string>());

                if (WcfManager.CurrentUserAccesses.ContainsKey(AccessEnum.مدیریت_فروش))
                {
                    IdName[] FirstDelivList = Client.Setting_Department_GetSecondPacketType(WcfManager.UserId, PackTypesKey);
                    if (FirstDelivList != null)
                    {
                        foreach (IdName li in FirstDelivList)
                            if (!PacketSecondTypes[PackTypesKey].ContainsKey(li.Id))
                                PacketSecondTypes[PackTypesKey].Add(li.Id, li.Name);
                    }
                }
            }

            MachineTypes = new Dictionary<int, string>();
            // Machine types must be loaded first, since the materials loop below walks
            // MachineTypes.Keys.
            IdName[] machineList = Client.Setting_Department_GetMachineTypes();
            if (machineList != null)
            {
                foreach (IdName machineli in machineList)
                    if (!MachineTypes.ContainsKey(machineli.Id))
                        MachineTypes.Add(machineli.Id, machineli.Name);
            }

            Materials = new Dictionary<int, Dictionary<int, string>>();
            // Unlike the loops above there is no duplicate check here, so a repeated material id
            // within one type makes Add throw and stops construction.
            foreach (int mtype in MachineTypes.Keys)
            {
                IdName[] materiallist = Client.Setting_Department_GetMaterials(mtype);
                if (materiallist != null)
                {
                    Dictionary<int, string> mat = new Dictionary<int, string>();
                    foreach (IdName materialli in materiallist)
                        mat.Add(materialli.Id, materialli.Name);
                    // The indexer sets or replaces, so a repeated machine type key cannot throw
                    // here.
                    Materials[mtype] = mat;
                }
            }
        }

        /// <summary>
        /// Runs the load only while Machines is null, so a second call does nothing; to reload,
        /// Machines has to be set to null first.
        /// </summary>
        public void UpdaeMachines()
        {
            if (Machines == null)
            {
                // Any exception is caught and shown in a MessageBox. Machines is assigned before
                // the loops, so a failure midway leaves it partly filled and non-null, and later
                // calls will not retry.
                try
                {
                    Machines = new Dictionary<int, Dictionary<int, Dictionary<int, Machine>>>();
                    // A user without AccessEnum.مدیریت_تولید companies ends with an empty,
                    // non-null Machines.
                    if (WcfManager.MyCompanies.ContainsKey(AccessEnum.مدیریت_تولید))
                        if (WcfManager.MyCompanies[AccessEnum.مدیریت_تولید].Count > 0)
                        {
                            foreach (int CompanyId in WcfManager.MyCompanies[AccessEnum.مدیریت_تولید].Keys)
                            {
                                // MyUnitsOfCompany must hold an entry for every company in
                                // MyCompanies under this key, as Company_Add creates; a missing
                                // one throws into the catch.
                                foreach (int UnitId in WcfManager.MyUnitsOfCompany[AccessEnum.مدیریت_تولید][CompanyId].Keys)
                                {
                                    // A unit id listed under two companies makes this Add throw,
                                    // which ends the whole load through the catch.
                                    Machines.Add(UnitId, new Dictionary<int, Dictionary<int, Machine>>());
                                    IdName[] machinelist = Client.Setting_Department_GetMachineList(UnitId);
                                    if (machinelist != null)
                                        if (machinelist.Length > 0)
                                        {
                                            foreach (IdName ml in machinelist)
                                            {
                                                // One detail call per machine; the detail's TypeId
                                                // decides the middle key, and its Id the inner key.
                                                MachineDetail mdetail = Client.Setting_Department_GetMachineDetail(ml.Id);
                                                if (!Machines[UnitId].ContainsKey(mdetail.TypeId))
                                                    Machines[UnitId].Add(mdetail.TypeId, new Dictionary<int, Machine>());
                                                Machine m = new Machine();
                                                m.Id = mdetail.Id;
                                                m.MachineTypeId = mdetail.TypeId;
                                                m.KCalInKg = mdetail.KcalInKg;
                                                m.KWInTon = mdetail.KwhInTon;
                                                m.Name = mdetail.Name;
                                                m.ProductCapacity = mdetail.ProductionCapacity;
                                                m.UnitId = mdetail.UnitId;
                                                m.AvailableTime = mdetail.AvailableTime;
                                                // A machine id returned twice for the same unit and
                                                // type makes this Add throw, ending the load through
                                                // the catch.
                                                Machines[UnitId][m.MachineTypeId].Add(m.Id, m);
                                            }
                                        }
                                }
                            }
                        }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// The access levels and the user list sit in separate try blocks, so a failure fetching
        /// one still lets the other run.
        /// </summary>
        public void UpdatePrsonals()
        {
            try
            {
                if (WcfManager.MyCompanies.ContainsKey(AccessEnum.سیستم))
                    if (WcfManager.MyCompanies[AccessEnum.سیستم].Count > 0)
                    {
                        // Re-reads Accesses under the same condition the constructor uses.
                        Accesses = Client.Setting_Users_GetAllAccessLevels(WcfManager.UserId);
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            try
            {
                if (WcfManager.MyCompanies.ContainsKey(AccessEnum.سیستم))
                    if (WcfManager.MyCompanies[AccessEnum.سیستم].Count > 0)
                    {
                        // Both blocks check the same AccessEnum.سیستم condition; without it
                        // Personals keeps its previous value, null on the first call.
                        PersonalInfo[] users = Client.Setting_Users_GetUsers(WcfManager.UserId);
                        // Personals is replaced with a new list on each call, while UsersAccess
                        // entries are only added, so access levels already fetched survive a
                        // reload.
                        Personals = new List<PersonalInfo>();
                        if (users != null)
                        {
                            foreach (PersonalInfo user in users)
                            {
                                // New users get an empty access map, which User_UpdateAccessLevels
                                // takes as not yet fetched.
                                if (!UsersAccess.ContainsKey(user.UserName))
                                {
                                    UsersAccess.Add(user.UserName, new Dictionary<string, AccessCompany[]>());
                                }    

                                // Contains uses PersonalInfo's equality, so only users it treats
                                // as equal are skipped.
                                if (!Personals.Contains(user))
                                    Personals.Add(user);
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the service's reply string, where a non-empty reply is taken as success; a null
        /// UserInfo returns "" without calling the service.
        /// </summary>
        public string User_Add(PersonalInfo UserInfo)
        {
            if ((UserInfo != null))
            {
                string ok = Client.Setting_Users_AddUser(WcfManager.UserId, UserInfo);
                if (ok != "")
                {
                    // A new PersonalInfo holding only the seven listed fields is cached, so later
                    // changes to the caller's object do not reach Personals and any other fields
                    // are left unset.
                    PersonalInfo pi = new PersonalInfo();
                    pi.CompanyName = UserInfo.CompanyName;
                    pi.Email = UserInfo.Email;
                    pi.FirstName = UserInfo.FirstName;
                    pi.LastName = UserInfo.LastName;
                    pi.Password = UserInfo.Password;
                    pi.Phone = UserInfo.Phone;
                    pi.UserName = UserInfo.UserName;
                    Personals.Add(pi);
                    // Whether or not the name was known, its access map ends empty, so the next
                    // User_UpdateAccessLevels fetches it from the service.
                    if (!UsersAccess.ContainsKey(UserInfo.UserName))
                        UsersAccess.Add(UserInfo.UserName, new Dictionary<string, AccessCompany[]>());
                    else
                        UsersAccess[UserInfo.UserName] = new Dictionary<string, AccessCompany[]>();
                }
                return ok;
            }
            else
                return "";
        }

        /// <summary>
        /// Calls the service, then replaces the first Personals entry with a matching UserName; if
        /// none matches, the cache is left as it was.
        /// </summary>
        public void User_Edit(PersonalInfo UserInfo)
        {
            if ((UserInfo != null))
            {
                Client.Setting_Users_EditPersonalInfo(WcfManager.UserId, UserInfo);
                int index = -1;
                foreach (PersonalInfo p in Personals)
                {
                    // index tracks the foreach position so the match can be replaced through the
                    // list indexer.
                    index++;
                    if (p.UserName == UserInfo.UserName)
                    {
                        PersonalInfo pi = new PersonalInfo();
                        pi.CompanyName = UserInfo.CompanyName;
                        pi.Email = UserInfo.Email;
                        pi.FirstName = UserInfo.FirstName;
                        pi.LastName = UserInfo.LastName;
                        pi.Password = UserInfo.Password;
                        pi.Phone = UserInfo.Phone;
                        pi.UserName = UserInfo.UserName;

                        // Setting a List<T> element during foreach invalidates the enumerator in
                        // .NET Framework, so the break below must follow immediately.
                        Personals[index] = pi;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty name returns before any service call.
        /// </summary>
        public void User_Delete(string UserName)
        {
            if (UserName != null && UserName != "")
            {
                Client.Setting_Users_DeleteUser(WcfManager.UserId, UserName);
                int index = -1;
                int counter = -1;
                // Only the first match's position is recorded; the removal happens after the loop
                // because removing inside the foreach would break the enumerator.
                foreach (PersonalInfo p in Personals)
                {
                    counter++;
                    if (p.UserName == UserName)
                    {
                        index = counter;
                        break;
                    }
                }
                // index stays -1 when no entry matches, and then nothing is removed.
                if (index > -1 && index < Personals.Count)
                    Personals.RemoveAt(index);
                // Dropping the access entry means a later user with the same name starts from a
                // fresh service fetch.
                if (UsersAccess.ContainsKey(UserName))
                    UsersAccess.Remove(UserName);
            }
        }

        /// <summary>
        /// Fetches from the service when the name has no entry or an empty one, such as the entries
        /// User_Add and UpdatePrsonals make.
        /// </summary>
        public void User_UpdateAccessLevels(string UserName)
        {
            Dictionary<string, AccessCompany[]> dacc = new Dictionary<string, AccessCompany[]>();
            if (UsersAccess.ContainsKey(UserName) && UsersAccess[UserName].Keys.Count > 0)
                dacc = UsersAccess[UserName];
            else
            {
                dacc = Client.Setting_Users_GetAccessLevels(WcfManager.UserId, UserName);
                // The indexer adds or replaces, so this covers both the missing and the empty case
                // named above.
                UsersAccess[UserName] = dacc;
            }
        }

        /// <summary>
        /// Returns the access names that grant UnitId inside CompanyId. UsersAccess is indexed
        /// directly, so the user must already have an entry, for example from
        /// User_UpdateAccessLevels.
        /// </summary>
        public List<string> User_GetAccessLevels(string UserName, int CompanyId, int UnitId)
        {
            Dictionary<string, AccessCompany[]> accs = UsersAccess[UserName];
            List<string> res = new List<string>();
            foreach (string e in accs.Keys)
            {
                AccessCompany[] com = accs[e];
                // For each access name only the first AccessCompany with CompanyId is examined:
                // the break at the end stops there whether or not the unit matched. Example: {"A":
                // [company 5 with units 7, 8], "B": [company 5 with unit 9]} with CompanyId 5 and
                // UnitId 8 returns ["A"].
                foreach (AccessCompany c in com)
                {
                    if (c.CompanyName.Id == CompanyId)
                    {
                        for (int i = 0; i < c.Units.Length; i++)
                        {
                            IdName l = c.Units[i].Key;
                            if (l.Id == UnitId)
                            {
                                // Access names are unique keys of accs, so this check never finds
                                // a duplicate; the list keeps accs' enumeration order.
                                if (!res.Contains(e))
                                    res.Add(e);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Rebuilds the user's whole access map from Data and then sends that whole map to the
        /// service, so access names absent from Data are dropped rather than kept.
        /// </summary>
        public void User_EditAccessLevels(string UserName, Dictionary<string, Dictionary<IdName, Dictionary<IdName, int>>> Data)
        {
            if (!UsersAccess.ContainsKey(UserName))
                UsersAccess.Add(UserName, new Dictionary<string, AccessCompany[]>());
            else
                UsersAccess[UserName] = new Dictionary<string, AccessCompany[]>();
            foreach (string AccessName in Data.Keys)
            {
                // The empty array is a placeholder; the access name's value is always overwritten
                // at the end of this iteration.
                if (!UsersAccess[UserName].ContainsKey(AccessName))
                    UsersAccess[UserName].Add(AccessName, new AccessCompany[0]);

                List<AccessCompany> accesslist = new List<AccessCompany>();

                // An access name with no companies keeps an empty AccessCompany array, which is
                // still sent to the service.
                if (Data[AccessName].Count > 0)
                {
                    foreach (IdName company in Data[AccessName].Keys)
                    {
                        AccessCompany acc = new AccessCompany();
                        acc.CompanyName = company;
                        List<IdName> Units = new List<IdName>();
                        if (Data[AccessName][company].Count > 0)
                            foreach (IdName iclUnits in Data[AccessName][company].Keys)
                                Units.Add(iclUnits);

                        Dictionary<IdName, int> UnitAccess = new Dictionary<IdName,int>();
                        foreach (IdName unit in Units)
                        {
                            // Every unit gets 0 as its value; the ints in Data are not copied.
                            // Example: Data["X"] = {companyA: {unit1: 3, unit2: 4}} yields one
                            // AccessCompany for companyA with Units [unit1 = 0, unit2 = 0].
                            UnitAccess.Add(unit, 0);
                        }
                        acc.Units = UnitAccess.ToArray();
                        accesslist.Add(acc);
                    }
                }
                UsersAccess[UserName][AccessName] = accesslist.ToArray();
            }
            Client.Setting_Users_EditAccessLevels(WcfManager.UserId, UserName, UsersAccess[UserName]);
        }

        /// <summary>
        /// Writes to the service first, then reads the post's access back, so the cache holds the
        /// service's view rather than Data itself. PostAccess must be non-null, which the
        /// constructor only ensures under AccessEnum.امور_صنف.
        /// </summary>
        public void User_EditPostAccess(int PostId, Dictionary<string, int> Data)
        {
            Client.Setting_Users_SetPostAccess(WcfManager.UserId, PostId, Data);
            if (!PostAccess.ContainsKey(PostId))
                PostAccess.Add(PostId, new Dictionary<string, int>());
            PostAccess[PostId] = Client.Setting_Users_GetPostAccess(WcfManager.UserId, PostId);
        }

        /// <summary>
        /// Adds the new company id under every access key the current user has, creating missing
        /// MyCompanies and MyUnitsOfCompany keys, so Unit_Add and UpdaeMachines find the entries
        /// they index.
        /// </summary>
        public int Company_Add(string CompanyName)
        {
            int cid = Client.Setting_Department_AddCompany(WcfManager.UserId, CompanyName);
            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                if (!WcfManager.MyCompanies.ContainsKey(acc))
                    WcfManager.MyCompanies.Add(acc, new Dictionary<int, string>());
                if (!WcfManager.MyCompanies[acc].ContainsKey(cid))
                    WcfManager.MyCompanies[acc].Add(cid, CompanyName);

                if (!WcfManager.MyUnitsOfCompany.ContainsKey(acc))
                    WcfManager.MyUnitsOfCompany.Add(acc, new Dictionary<int, Dictionary<int, string>>());
                // The empty unit map lets Unit_Add find the company's entry and add units to it.
                if (!WcfManager.MyUnitsOfCompany[acc].ContainsKey(cid))
                    WcfManager.MyUnitsOfCompany[acc].Add(cid, new Dictionary<int,string>());
            }
            return cid;
        }

        /// <summary>
        /// Companies are matched by name, and in each access the first id found with OldName is
        /// renamed.
        /// </summary>
        public void Company_Rename(string OldName, string NewName)
        {
            Client.Setting_Department_RenameCompany(WcfManager.UserId, OldName, NewName);
            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                int tmpid = -1;
                // MyCompanies[acc] is indexed directly, so every key of CurrentUserAccesses must
                // also exist in MyCompanies, as Company_Add ensures.
                foreach (int cid in WcfManager.MyCompanies[acc].Keys)
                {
                    if (WcfManager.MyCompanies[acc][cid] == OldName)
                    {
                        tmpid = cid;
                        break;
                    }
                }
                // The id is found first and the name changed after the loop ends.
                if (tmpid > -1)
                    WcfManager.MyCompanies[acc][tmpid] = NewName;
            }
        }

        /// <summary>
        /// Calls the service, then, under each access key, removes the company with that name from
        /// MyCompanies and removes cached users whose CompanyName equals it.
        /// </summary>
        public void Company_Delete(string CompanyName)
        {
            Client.Setting_Department_DeleteCompany(WcfManager.UserId, CompanyName);
            int id = -1;

            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                // MyCompanies[acc] is indexed directly, so each access key of the current user
                // must exist there.
                foreach (int cid in WcfManager.MyCompanies[acc].Keys)
                    if (WcfManager.MyCompanies[acc][cid] == CompanyName)
                    {
                        id = cid;
                        break;
                    }
                // Dictionary.Remove with a missing key returns false and changes nothing.
                WcfManager.MyCompanies[acc].Remove(id);

                // Matching users are gathered first and removed afterwards, since removing from
                // Personals inside its own foreach would break the enumerator. The pass repeats
                // for each access key, but after the first one nothing is left to match.
                List<PersonalInfo> list = new List<PersonalInfo>();
                if (Personals != null)
                {
                    foreach (PersonalInfo p in Personals)
                    {
                        PersonalInfo pii = p;
                        if (pii.CompanyName == CompanyName)
                            list.Add(pii);
                    }
                }
                if (list.Count > 0)
                    foreach (PersonalInfo p in list)
                    {
                        PersonalInfo pii = p;
                        if (Personals.Contains(pii))
                            Personals.Remove(pii);
                    }
            }
        }

        public Dictionary<int, string> Company_GetProductMaterials(int CompanyId, int MachineTypeId)
        {
            // PartType.CompanyPart makes the service read CompanyId as a company id;
            // Unit_GetProductMaterials and Machine_GetMaterialsList make the same call with
            // UnitPart and MachinePart. The result is not cached.
            IdName[] materiallist = Client.Setting_Department_GetProductedMaterials(WcfManager.UserId, PartType.CompanyPart, CompanyId, MachineTypeId);
            Dictionary<int, string> mats = new Dictionary<int, string>();
            if (materiallist != null)
                if (materiallist.Length > 0)
                {
                    // Add throws if the reply repeats a material id.
                    for (int i = 0; i < materiallist.Length; i++)
                        mats.Add(materiallist[i].Id, materiallist[i].Name);
                }
            return mats;
        }

        /// <summary>
        /// Only DeliveryTypes is updated; no DeliverySecondTypes entry is made here, and
        /// DeiverySecond_Add creates one if it is missing.
        /// </summary>
        public int Deivery_Add(string Name)
        {
            int id = Client.Setting_Department_AddDeliveryType(WcfManager.UserId, Name);
            if (DeliveryTypes == null)
                DeliveryTypes = new Dictionary<int, string>();
            // Add throws if the service returns an id already cached.
            DeliveryTypes.Add(id, Name);
            return id;
        }

        /// <summary>
        /// The service deletes by name; locally the first id with that name is removed, and its
        /// DeliverySecondTypes entry is left in place.
        /// </summary>
        public void Deivery_Delete(string Name)
        {
            Client.Setting_Department_DeleteDeliveryType(WcfManager.UserId, Name);
            if (DeliveryTypes != null)
            {
                int index = -1;
                foreach (int id in DeliveryTypes.Keys)
                    if (DeliveryTypes[id] == Name)
                    {
                        index = id;
                        break;
                    }
                if (index > -1)
                    DeliveryTypes.Remove(index);
            }
        }

        public void Delivery_Rename(int Id, string NewName)
        {
            Client.Setting_Department_RenameDeliveryType(WcfManager.UserId, Id, NewName);
            // Only an id already cached is renamed; an unknown id is not added.
            if (DeliveryTypes.Keys.Contains(Id))
                DeliveryTypes[Id] = NewName;
        }

        /// <summary>
        /// The add call carries only the name; the link to DeliveryTypeId is made by sending the
        /// type's full list of second type ids afterwards.
        /// </summary>
        public int DeiverySecond_Add(string Name, int DeliveryTypeId)
        {
            int id = Client.Setting_Department_AddDeliverySecondType(WcfManager.UserId, Name);
            if (DeliverySecondTypes == null)
                DeliverySecondTypes = new Dictionary<int, Dictionary<int, string>>();
            if (!DeliverySecondTypes.ContainsKey(DeliveryTypeId))
                DeliverySecondTypes.Add(DeliveryTypeId, new Dictionary<int, string>());
            DeliverySecondTypes[DeliveryTypeId].Add(id, Name);

            // Example: cached ids {3, 5} and new id 8 give ["3", "5", "8"] in dictionary
            // enumeration order; cntr starts at -1 and is incremented before each write, so the
            // first slot used is 0.
            string[] idlist = new string[DeliverySecondTypes[DeliveryTypeId].Count];
            int cntr = -1;
            foreach (int secdel in DeliverySecondTypes[DeliveryTypeId].Keys)
            {
                cntr++;
                idlist[cntr] = secdel.ToString();
            }
            Client.Setting_Department_SetFirstAndSecondDeliveryType(WcfManager.UserId, idlist, DeliveryTypeId);

            return id;
        }

        /// <summary>
        /// Indexes DeliverySecondTypes[DeliveryTypeId] directly, so the key must exist; the
        /// constructor makes one for every cached delivery type.
        /// </summary>
        public void DeiverySecond_Delete(string Name, int DeliveryTypeId)
        {
            Client.Setting_Department_DeleteDeliverySecondType(WcfManager.UserId, Name);
            if (DeliverySecondTypes[DeliveryTypeId] != null)
            {
                int index = -1;
                foreach (int id in DeliverySecondTypes[DeliveryTypeId].Keys)
                    if (DeliverySecondTypes[DeliveryTypeId][id] == Name)
                    {
                        index = id;
                        break;
                    }
                // Only the first id with the given name is removed locally.
                if (index > -1)
                    DeliverySecondTypes[DeliveryTypeId].Remove(index);

                // The remaining ids are resent even if nothing was removed; removing the last one
                // sends an empty array.
                string[] idlist = new string[DeliverySecondTypes[DeliveryTypeId].Count];
                int cntr = -1;
                foreach (int id in DeliverySecondTypes[DeliveryTypeId].Keys)
                {
                    cntr++;
                    idlist[cntr] = id.ToString();
                }
                Client.Setting_Department_SetFirstAndSecondDeliveryType(WcfManager.UserId, idlist, DeliveryTypeId);
            }
        }

        public void DeliverySecond_Rename(int Id, string NewName, int DeliveryTypeId)
        {
            Client.Setting_Department_RenameDeliverySecondType(WcfManager.UserId, Id, NewName);
            // DeliveryTypeId must be a cached key; an unknown second type id is not added.
            if (DeliverySecondTypes[DeliveryTypeId].Keys.Contains(Id))
                DeliverySecondTypes[DeliveryTypeId][Id] = NewName;
        }

        /// <summary>
        /// Also makes the empty PacketSecondTypes entry that PacketSecond_Add and the other
        /// PacketSecond methods index directly. Add throws if the returned id is already cached.
        /// </summary>
        public int Packet_Add(string Name)
        {
            int id = Client.Setting_Department_AddPacketType(WcfManager.UserId, Name);
            PacketTypes.Add(id, Name);
            if (!PacketSecondTypes.ContainsKey(id))
                PacketSecondTypes.Add(id, new Dictionary<int, string>());

            return id;
        }

        public void Packet_Rename(int Id, string NewName)
        {
            Client.Setting_Department_RenamePacketType(WcfManager.UserId, Id, NewName);
            // Only a cached id is renamed.
            if (PacketTypes.ContainsKey(Id))
                PacketTypes[Id] = NewName;
        }

        /// <summary>
        /// Removes the first cached id with that name; its PacketSecondTypes entry is left in
        /// place.
        /// </summary>
        public void Packet_Delete(string Name)
        {
            Client.Setting_Department_DeletePacketType(WcfManager.UserId, Name);
            int id = -1;
            foreach (int pid in PacketTypes.Keys)
                if (PacketTypes[pid] == Name)
                {
                    id = pid;
                    break;
                }
            if (id > -1)
                PacketTypes.Remove(id);
        }

        /// <summary>
        /// PacketTypeID must already be a key of PacketSecondTypes, as Packet_Add makes it. After
        /// adding, the full id list is sent again, as for delivery second types.
        /// </summary>
        public int PacketSecond_Add(string Name, int PacketTypeID)
        {
            int id = Client.Setting_Department_AddPacketSecondType(WcfManager.UserId, Name);
            PacketSecondTypes[PacketTypeID].Add(id, Name);
            // Example: cached ids {2} plus new id 6 send ["2", "6"].
            string[] idlist = new string[PacketSecondTypes[PacketTypeID].Count];
            int cntr = -1;
            foreach (int secdel in PacketSecondTypes[PacketTypeID].Keys)
            {
                cntr++;
                idlist[cntr] = secdel.ToString();
            }
            Client.Setting_Department_SetFirstAndSecondPacketType(WcfManager.UserId, idlist, PacketTypeID);
            return id;
        }

        /// <summary>
        /// PacketTypeID must already be a key of PacketSecondTypes.
        /// </summary>
        public void PacketSecond_Rename(int Id, string NewName, int PacketTypeID)
        {
            Client.Setting_Department_RenamePacketSecondType(WcfManager.UserId, Id, NewName);
            if (PacketSecondTypes[PacketTypeID].ContainsKey(Id))
                PacketSecondTypes[PacketTypeID][Id] = NewName;
        }

        /// <summary>
        /// Works like DeiverySecond_Delete, except that the PacketSecondTypes[PacketTypeID] entry
        /// is not null-checked before use.
        /// </summary>
        public void PacketSecond_Delete(string Name, int PacketTypeID)
        {
            Client.Setting_Department_DeletePacketSecondType(WcfManager.UserId, Name);
            int index = -1;
            foreach (int id in PacketSecondTypes[PacketTypeID].Keys)
                if (PacketSecondTypes[PacketTypeID][id] == Name)
                {
                    index = id;
                    break;
                }

            if (index > -1)
                PacketSecondTypes[PacketTypeID].Remove(index);

            // The full remaining list is resent after every delete, including an empty one.
            string[] idlist = new string[PacketSecondTypes[PacketTypeID].Count];
            int cntr = -1;
            foreach (int id in PacketSecondTypes[PacketTypeID].Keys)
            {
                cntr++;
                idlist[cntr] = id.ToString();
            }
            Client.Setting_Department_SetFirstAndSecondPacketType(WcfManager.UserId, idlist, PacketTypeID);
        }

        /// <summary>
        /// Adds the unit under every cached company with that name in every access key of the user;
        /// there is no break, so companies sharing a name all receive it.
        /// </summary>
        public int Unit_Add(string CompanyName, string Name)
        {
            int id = Client.Setting_Department_AddUnit(WcfManager.UserId, CompanyName, Name);
            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                foreach (int co in WcfManager.MyCompanies[acc].Keys)
                    if (WcfManager.MyCompanies[acc][co] == CompanyName)
                    {
                        Dictionary<int, string> tmp = new Dictionary<int, string>();
                        tmp.Add(id, Name);
                        // MyUnitsOfCompany[acc][co] is indexed directly, so the entry must exist,
                        // as Company_Add makes; a null map is replaced by one holding just the new
                        // unit.
                        if (WcfManager.MyUnitsOfCompany[acc][co] != null)
                        {
                            if (!WcfManager.MyUnitsOfCompany[acc][co].ContainsKey(id))
                                WcfManager.MyUnitsOfCompany[acc][co].Add(id, Name);
                        }
                        else
                            WcfManager.MyUnitsOfCompany[acc][co] = tmp;
                    }
            }
            return id;
        }

        /// <summary>
        /// The service deletes by unit id only; CompanyId is used just to find the cached unit map
        /// under each access key.
        /// </summary>
        public void Unit_Delete(int CompanyId, int Id)
        {
            Client.Setting_Department_DeleteUnit(WcfManager.UserId, Id);
            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                // MyUnitsOfCompany[acc] itself is indexed directly, while a missing company or
                // unit is skipped.
                if (WcfManager.MyUnitsOfCompany[acc].ContainsKey(CompanyId) && WcfManager.MyUnitsOfCompany[acc][CompanyId].ContainsKey(Id))
                    WcfManager.MyUnitsOfCompany[acc][CompanyId].Remove(Id);
            }
        }

        /// <summary>
        /// Same lookup as Unit_Delete: renames the cached unit under each access key where both the
        /// company and the unit are present.
        /// </summary>
        public void Unit_Rename(int CompanyId, int UnitId, string NewName)
        {
            Client.Setting_Department_RenameUnit(WcfManager.UserId, UnitId, NewName);
            foreach (AccessEnum acc in WcfManager.CurrentUserAccesses.Keys)
            {
                if (WcfManager.MyUnitsOfCompany[acc].ContainsKey(CompanyId) && WcfManager.MyUnitsOfCompany[acc][CompanyId].ContainsKey(UnitId))
                    WcfManager.MyUnitsOfCompany[acc][CompanyId][UnitId] = NewName;
            }
        }

        public Dictionary<int, string> Unit_GetProductMaterials(int UnitId, int MachineTypeId)
        {
            // Same reply handling as Company_GetProductMaterials, with PartType.UnitPart.
            IdName[] materiallist = Client.Setting_Department_GetProductedMaterials(WcfManager.UserId, PartType.UnitPart, UnitId, MachineTypeId);
            Dictionary<int, string> mats = new Dictionary<int, string>();
            if (materiallist != null)
                if (materiallist.Length > 0)
                {
                    for (int i = 0; i < materiallist.Length; i++)
                        mats.Add(materiallist[i].Id, materiallist[i].Name);
                }
            return mats;
        }

        public int Material_Add(string Name, int MachineTypeId)
        {
            int id = Client.Setting_Department_AddMaterial(WcfManager.UserId, Name, MachineTypeId);
            // Creates the machine type's entry when the constructor left none; an existing entry
            // holding null gets no local update.
            if (Materials.Keys.Contains(MachineTypeId))
            {
                if (Materials[MachineTypeId] != null)
                    Materials[MachineTypeId].Add(id, Name);
            }
            else
            {
                Materials.Add(MachineTypeId, new Dictionary<int, string>());
                Materials[MachineTypeId].Add(id, Name);
            }
            return id;
        }

        /// <summary>
        /// The service deletes by material id; the cache is touched only if both keys are present.
        /// </summary>
        public void Material_Delete(int MachineTypeId, int Id)
        {
            Client.Setting_Department_DeleteMaterial(WcfManager.UserId, Id);
            if (Materials.ContainsKey(MachineTypeId))
                if (Materials[MachineTypeId].ContainsKey(Id))
                    Materials[MachineTypeId].Remove(Id);
        }

        /// <summary>
        /// Renames locally only when both keys are present.
        /// </summary>
        public void Material_Rename(int MachineTypeId, int Id, string NewName)
        {
            Client.Setting_Department_RenameMaterial(WcfManager.UserId, Id, NewName);
            if (Materials.ContainsKey(MachineTypeId))
                if (Materials[MachineTypeId].ContainsKey(Id))
                    Materials[MachineTypeId][Id] = NewName;
        }

        /// <summary>
        /// The five ids together select the list; a null reply gives an empty dictionary and a
        /// repeated id makes Add throw. Nothing is cached.
        /// </summary>
        public Dictionary<int, string> Material_GetDeliveryMaterial(int UnitId, int DeliveryTypeId, int PacketTypeId, int DeliverySecondTypeId, int PacketSecondTypeId)
        {
            IdName[] materials = Client.Setting_Department_GetDeliveryMaterials(WcfManager.UserId, UnitId, DeliveryTypeId, PacketTypeId, DeliverySecondTypeId, PacketSecondTypeId);
            Dictionary<int, string> materialslist = new Dictionary<int, string>();
            if (materials != null)
                foreach (IdName m in materials)
                    materialslist.Add(m.Id, m.Name);
            return materialslist; 
        }

        /// <summary>
        /// Copies the list into an array for the service; note the service call takes matIds before
        /// the two second type ids, unlike this method's parameter order.
        /// </summary>
        public void Material_SetDeliveryMaterial(int UnitId, int DeliveryTypeId, int PacketTypeId, int DeliverySecondTypeId, int PacketSecondTypeId, List<int> MaterialsId)
        {
            int[] matIds = new int[MaterialsId.Count];
            for (int i = 0; i < matIds.Length; i++)
                matIds[i] = MaterialsId[i];
            Client.Setting_Department_SetDeliveryMaterials(WcfManager.UserId, UnitId, DeliveryTypeId, PacketTypeId, matIds, DeliverySecondTypeId, PacketSecondTypeId);
        }

        /// <summary>
        /// Fetches afresh and leaves the Materials cache unchanged.
        /// </summary>
        public Dictionary<int, string> Material_Get(int MachinTypeId)
        {
            Dictionary<int, string> materialslist = new Dictionary<int, string>();
            IdName[] materials = Client.Setting_Department_GetMaterials(MachinTypeId);
            if (materials != null)
                foreach (IdName m in materials)
                    materialslist.Add(m.Id, m.Name);
            return materialslist;
        }

        /// <summary>
        /// A null or empty reply gives an empty dictionary.
        /// </summary>
        public Dictionary<int, string> Material_GetUsageMaterial(int UnitId)
        {
            Dictionary<int, string> materialslist = new Dictionary<int, string>();
            KeyValuePair<int, string>[] materials = Client.Setting_Department_GetUsedMaterials(WcfManager.UserId, UnitId);
            if (materials != null)
                if (materials.Length > 0)
                {
                    foreach (KeyValuePair<int, string> m in materials)
                        materialslist.Add(m.Key, m.Value);
                }
            return materialslist;
        }

        public void Material_SetUsageMaterial(int UnitId, List<int> materials)
        {
            Client.Setting_Department_SetUsedMaterials(WcfManager.UserId, UnitId, materials.ToArray());
        }

        /// <summary>
        /// Machines must be non-null, so UpdaeMachines has to run first; missing unit and type
        /// levels are created below.
        /// </summary>
        public int Machine_Add(string Name, int MachinTypeId, int UnitId, double ProductCapacity, double KWInTon, double KCalInKg, double AvailableTime)
        {
            int id = Client.Setting_Department_AddMachine(WcfManager.UserId, Name, MachinTypeId, UnitId, ProductCapacity, KWInTon, KCalInKg, AvailableTime);
            Machine machine = new Machine();
            machine.Id = id;
            machine.Name = Name;
            machine.UnitId = UnitId;
            machine.MachineTypeId = MachinTypeId;
            machine.ProductCapacity = ProductCapacity;
            machine.KWInTon = KWInTon;
            machine.KCalInKg = KCalInKg;
            machine.AvailableTime = AvailableTime;
            // Example: Machines holding unit 4 with no type 2 takes the else branch below, which
            // adds the type 2 level and then the machine.
            if (Machines.Keys.Contains(UnitId))
            {
                if (Machines[UnitId].Keys.Contains(MachinTypeId))
                {
                    Machines[UnitId][MachinTypeId].Add(id, machine);
                }
                else
                {
                    Machines[UnitId].Add(MachinTypeId, new Dictionary<int, Machine>());
                    Machines[UnitId][MachinTypeId].Add(id, machine);
                }                
            }
            else
            {
                Machines.Add(UnitId, new Dictionary<int, Dictionary<int, Machine>>());
                Machines[UnitId].Add(MachinTypeId, new Dictionary<int, Machine>());
                Machines[UnitId][MachinTypeId].Add(id, machine);
            }

            return id;
        }

        /// <summary>
        /// The service call always runs; the cache is touched only if the unit, type and machine
        /// keys all exist.
        /// </summary>
        public void Machine_Delete(int UnitId, int MachineTypeId, int Id)
        {
            Client.Setting_Department_DeleteMachine(WcfManager.UserId, Id);
            if (Machines.ContainsKey(UnitId) && Machines[UnitId].ContainsKey(MachineTypeId) && Machines[UnitId][MachineTypeId].ContainsKey(Id))
                Machines[UnitId][MachineTypeId].Remove(Id);
        }

        /// <summary>
        /// Maps the struct back to MachineDetail, reversing the field mapping in UpdaeMachines.
        /// </summary>
        public void Machine_Edite(Machine machine)
        {
            MachineDetail d = new MachineDetail();
            d.Id = machine.Id;
            d.KcalInKg = machine.KCalInKg;
            d.KwhInTon = machine.KWInTon;
            d.Name = machine.Name;
            d.ProductionCapacity = machine.ProductCapacity;
            d.AvailableTime = machine.AvailableTime;
            d.TypeId = machine.MachineTypeId;
            d.UnitId = machine.UnitId;
            Client.Setting_Department_EditMachine(WcfManager.UserId, d);
            // Because Machine is a struct, assigning writes the caller's copy into the cache. The
            // slot is found by the machine's own UnitId, MachineTypeId and Id and is replaced only
            // if it already exists.
            if (Machines.ContainsKey(machine.UnitId) && Machines[machine.UnitId].ContainsKey(machine.MachineTypeId) && Machines[machine.UnitId][machine.MachineTypeId].ContainsKey(machine.Id))
                Machines[machine.UnitId][machine.MachineTypeId][machine.Id] = machine;
        }

        public void Machine_SetMachinesMaterials(int MachineId, int[] MaterialsID)
        {
            Client.Setting_Department_SetMaterials(WcfManager.UserId, MachineId, MaterialsID);
        }

        /// <summary>
        /// Same reply handling as Company_GetProductMaterials, with PartType.MachinePart and
        /// MachineId as the part id.
        /// </summary>
        public Dictionary<int, string> Machine_GetMaterialsList(int MachineTypeId, int MachineId)
        {
            IdName[] materiallist = Client.Setting_Department_GetProductedMaterials(WcfManager.UserId, PartType.MachinePart, MachineId, MachineTypeId);
            Dictionary<int, string> mats = new Dictionary<int, string>();
            if (materiallist != null)
                if (materiallist.Length > 0)
                {
                    for (int i = 0; i < materiallist.Length; i++)
                        mats.Add(materiallist[i].Id, materiallist[i].Name);
                }
            return mats;
        }

        public void Field_SetField(int MachineId, int[] FieldesId)
        {
            Client.Setting_Department_SetFields(WcfManager.UserId, MachineId, FieldesId);
        }

        /// <summary>
        /// Fetches afresh rather than reading the Fields cache, and leaves that cache unchanged.
        /// </summary>
        public Dictionary<int, string> Field_GetAllField()
        {
            Dictionary<int, string> fields = new Dictionary<int, string>();
            IdName[] fieldlist = Client.Setting_Department_GetAllFields();
            if (fieldlist != null)
                if (fieldlist.Length > 0)
                {
                    for (int i = 0; i < fieldlist.Length; i++)
                        fields.Add(fieldlist[i].Id, fieldlist[i].Name);
                }

            return fields;
        }

        /// <summary>
        /// Returns the fields linked to one machine, as set through Field_SetField.
        /// </summary>
        public Dictionary<int, string> Field_GetSelectedField(int MachineId)
        {
            Dictionary<int, string> fields = new Dictionary<int, string>();
            IdName[] fieldlist = Client.Setting_Department_GetFields(MachineId);
            if (fieldlist != null)
                if (fieldlist.Length > 0)
                {
                    for (int i = 0; i < fieldlist.Length; i++)
                        fields.Add(fieldlist[i].Id, fieldlist[i].Name);
                }

            return fields;
        }

        /// <summary>
        /// Returns the service reply unchanged; Fuel_GetCost has the same shape.
        /// </summary>
        public KeyValuePair<KeyValuePair<int, int>, double>[] Fuel_GetCalory(int Year, int Month, int CompanyId)
        {
            return Client.Setting_Fuel_GetCalory(WcfManager.UserId, Year, Month, CompanyId);
        }

        /// <summary>
        /// Passes the value through unchanged; Fuel_SetCost takes the same arguments.
        /// </summary>
        public void Fuel_SetCalory(DateTime time, int FuelId, double Value, int UnitId)
        {
            Client.Setting_Fuel_SetCalory(WcfManager.UserId, time, FuelId, Value, UnitId);
        }

        public KeyValuePair<KeyValuePair<int, int>, double>[] Fuel_GetCost(int Year, int Month, int CompanyId)
        {
            return Client.Setting_Fuel_GetCost(WcfManager.UserId, Year, Month, CompanyId);
        }

        public void Fuel_SetCost(DateTime time, int FuelId, double Value, int UnitId)
        {
            Client.Setting_Fuel_SetCost(WcfManager.UserId, time, FuelId, Value, UnitId);
        }

        public void Stop_SetTopics()
        {
        }

        /// <summary>
        /// A null reply gives an empty dictionary; a repeated key makes Add throw.
        /// </summary>
        public Dictionary<int, string> Stop_GetTopics()
        {
            Dictionary<int, string> topics = new Dictionary<int, string>();
            KeyValuePair<int, string>[] topicsli = Client.Setting_Department_GetStopingReasons(WcfManager.UserId);
            if (topicsli != null)
                foreach (KeyValuePair<int, string> t in topicsli)
                    topics.Add(t.Key, t.Value);
            return topics;
        }

        public int Budget_Add(string BudgetName)
        {
            return Client.Setting_Budget_AddBudgetType(WcfManager.UserId, BudgetName);
        }

        public void Budget_Rename(int BudgetId, string NewBudgetName)
        {
            Client.Setting_Budget_RenameBudgetType(WcfManager.UserId, BudgetId, NewBudgetName);
        }

        public void Budget_Delete(int BudgetId)
        {
            Client.Setting_Budget_DeleteBudgetType(WcfManager.UserId, BudgetId);
        }

        /// <summary>
        /// Copies the id and name pairs into a dictionary; a repeated id makes Add throw.
        /// </summary>
        public Dictionary<int, string> Budget_GetList()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            KeyValuePair<int, string>[] budgets = Client.Setting_Budget_GetBudgetTypes(WcfManager.UserId);
            if (budgets.Length > 0)
                foreach (KeyValuePair<int, string> b in budgets)
                    list.Add(b.Key, b.Value);
            return list;
        }

        public void Budget_SetDailyProductionBudget(int BudgetId, int MachineId, List<DayBudget> Data)
        {
            Client.Setting_Budget_Day_SetProductionBudget(WcfManager.UserId, BudgetId, MachineId, Data.ToArray());
        }

        /// <summary>
        /// The service call takes CompanyId before MachineId, the reverse of this method's
        /// parameter order.
        /// </summary>
        public void Budget_SetMonthlyProductionBudget(int BudgetId, int MachineId, int CompanyId, int Year, List<MonthBudget> Data)
        {
            Client.Setting_Budget_Month_SetProductionBudget(WcfManager.UserId, BudgetId, CompanyId, MachineId, Year, Data.ToArray());
        }

        public void Budget_SetYearlyProductionBudget(int BudgetId, int MachineId, int CompanyId, int Year, double Data)
        {
            Client.Setting_Budget_Year_SetProductionBudget(WcfManager.UserId, BudgetId, CompanyId, MachineId, Year, Data);
        }

        public void Budget_SetDailyDeliveryBudget(int BudgetId, int UnitId, int MachineId, int DeliveryType, int PacketType, List<DayBudget> Data)
        {
            Client.Setting_Budget_Day_SetDeliveryBudget(WcfManager.UserId, BudgetId, UnitId, MachineId, DeliveryType, PacketType, Data.ToArray());
        }

        /// <summary>
        /// The service call takes UnitId before CompanyId, unlike Budget_SetYearlyDeliveryBudget,
        /// which passes CompanyId first.
        /// </summary>
        public void Budget_SetMonthlyDeliveryBudget(int BudgetId, int CompanyId, int UnitId, int MachineId, int DeliveryType, int PacketType, int Year, List<MonthBudget> Data)
        {
            Client.Setting_Budget_Month_SetDeliveryBudget(WcfManager.UserId, BudgetId, UnitId, CompanyId, MachineId, DeliveryType, PacketType, Year, Data.ToArray());
        }

        public void Budget_SetYearlyDeliveryBudget(int BudgetId, int CompanyId, int UnitId, int MachineId, int DeliveryType, int PacketType, int Year, double Data)
        {
            Client.Setting_Budget_Year_SetDeliveryBudget(WcfManager.UserId, BudgetId, CompanyId, UnitId, MachineId, DeliveryType, PacketType, Year, Data);
        }

        public DayBudget[] Budget_GetDailyProductionBudget(int BudgetId, int MachineId, DateTime Start, DateTime End)
        {
            return Client.Setting_Budget_Day_GetProductionBudget(BudgetId, MachineId, Start, End);
        }

        public MonthBudget[] Budget_GetMonthlyProductionBudget(int BudgetId, int CompanyId, int MachineId, int Year)
        {
            return Client.Setting_Budget_Month_GetProductionBudget(BudgetId, CompanyId, MachineId, Year);
        }

        /// <summary>
        /// Reads the monthly rows and sums them rather than asking for a yearly value. Example:
        /// months of 100, 200 and 50 give 350; no months give 0.
        /// </summary>
        public double Budget_GetYearlyProductionBudget(int BudgetId, int CompanyId, int MachineId, int Year)
        {
            MonthBudget[] Months = Client.Setting_Budget_Month_GetProductionBudget(BudgetId, CompanyId, MachineId, Year);
            double res = 0;
            if (Months.Length > 0)
                foreach (MonthBudget m in Months)
                    res += m.Budget;
            return res;
        }

        public Dictionary<int, Dictionary<int, Dictionary<int, DayBudget[]>>> Budget_GetDailyDeliveryBudget(int BudgetId, int UnitId, DateTime Start, DateTime End)
        {
            return Client.Setting_Budget_Day_GetDeliveryBudget(BudgetId, UnitId, Start, End);
        }

        public Dictionary<int, Dictionary<int, Dictionary<int, MonthBudget[]>>> Budget_GetMonthlyDeliveryBudget(int BudgetId, int CompanyId, int UnitId, int Year)
        {
            return Client.Setting_Budget_Month_GetDeliveryBudget(BudgetId, CompanyId, UnitId, Year);
        }

        /// <summary>
        /// Keeps the three key levels of the monthly reply and collapses each MonthBudget array
        /// into its sum.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, double>>> Budget_GetYearlyDeliveryBudget(int BudgetId, int CompanyId, int UnitId, int Year)
        {
            Dictionary<int, Dictionary<int, Dictionary<int, double>>> res = new Dictionary<int, Dictionary<int, Dictionary<int, double>>>();
            Dictionary<int, Dictionary<int, Dictionary<int, MonthBudget[]>>> mdata = Client.Setting_Budget_Month_GetDeliveryBudget(BudgetId, CompanyId, UnitId, Year);
            foreach (int del in mdata.Keys)
            {
                if (!res.ContainsKey(del))
                    res.Add(del, new Dictionary<int, Dictionary<int, double>>());
                foreach (int pac in mdata[del].Keys)
                {
                    if (!res[del].ContainsKey(pac))
                        res[del].Add(pac, new Dictionary<int, double>());
                    foreach (int sub in mdata[del][pac].Keys)
                    {
                        if (!res[del][pac].ContainsKey(sub))
                            res[del][pac].Add(sub, 0);
                        double val = 0;
                        if (mdata[del][pac][sub].Length > 0)
                            foreach (MonthBudget b in mdata[del][pac][sub])
                                val += b.Budget;
                        res[del][pac][sub] = val;
                    }
                }
            }
            return res;
        }

        public void Budget_SetTimeRange(int companyId, int budgetId, int ShamsiYear, DateTime StartDay)
        {
            Client.Setting_Budget_SetTimeRange(WcfManager.UserId, companyId, budgetId, ShamsiYear, StartDay);
        }

        public KeyValuePair<DateTime, DateTime> Budget_GetTimeRange(int companyId, int budgetId, int ShamsiYear)
        {
            return Client.Setting_Budget_GetTimeRange(companyId, budgetId, ShamsiYear);
        }

        /// <summary>
        /// Returns the string id the service assigns to the new node.
        /// </summary>
        public string Association_AddNode(string ParentID, string NodeName)
        {
            return Client.AssociationAddNode(WcfManager.UserId, ParentID, NodeName);
        }

        /// <summary>
        /// Each Association_Get method fetches every node and filters locally. Node IDs grow by
        /// three characters per level, and a child's ID starts with its parent's ID; this one keeps
        /// the three-character IDs.
        /// </summary>
        public Dictionary<string, string> Association_GetManategh()
        {
            Dictionary<string, string> res = new Dictionary<string,string>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    foreach (Node n in alln)
                        if (n.ID.Length == 3)
                            res.Add(n.ID, n.Text);
                }
            return res;
        }

        public Dictionary<string, string> Association_GetOstanha(string MantaghehID)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    // Example: MantaghehID "001" keeps "001002" (six characters, matching prefix)
                    // and drops "002001" and "001002003".
                    foreach (Node n in alln)
                        if (n.ID.Length == 6 && n.ID.StartsWith(MantaghehID))
                            res.Add(n.ID, n.Text);
                }
            return res;
        }

        public Dictionary<string, string> Association_GetShahrestanha(string OstanID)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    // Keeps nine-character IDs under the given six-character prefix.
                    foreach (Node n in alln)
                        if (n.ID.Length == 9 && n.ID.StartsWith(OstanID))
                            res.Add(n.ID, n.Text);
                }
            return res;
        }

        public Dictionary<string, string> Association_GetShahrList(string ShahrestanID)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    // Keeps twelve-character IDs, the same level Association_GetShahrha reads.
                    foreach (Node n in alln)
                        if (n.ID.Length == 12 && n.ID.StartsWith(ShahrestanID))
                            res.Add(n.ID, n.Text);
                }
            return res;
        }

        public Dictionary<string, string> Association_GetCompanyList(string ShahrID)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    // Keeps fifteen-character IDs, the same level Association_GetCompanies reads.
                    foreach (Node n in alln)
                        if (n.ID.Length == 15 && n.ID.StartsWith(ShahrID))
                            res.Add(n.ID, n.Text);
                }
            return res;
        }

        /// <summary>
        /// Filters like Association_GetShahrList, then makes one detail call per match, keyed by
        /// the node's (ID, Text) pair.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, AssociationCityDetail> Association_GetShahrha(string ShahrestanId)
        {
            Dictionary<KeyValuePair<string, string>, AssociationCityDetail> res = new Dictionary<KeyValuePair<string,string>,AssociationCityDetail>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    foreach (Node n in alln)
                        if (n.ID.Length == 12 && n.ID.StartsWith(ShahrestanId))
                        {
                            AssociationCityDetail city = Client.AssociationGetCityDetail(WcfManager.UserId, n.ID);
                            KeyValuePair<string, string> s = new KeyValuePair<string, string>(n.ID, n.Text);
                            res.Add(s, city);
                        }
                }
            return res;
        }

        /// <summary>
        /// Same pattern as Association_GetShahrha at the fifteen-character level, with one company
        /// detail call per match.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, AssociationCompanyDetail> Association_GetCompanies(string ShahrId)
        {
            Dictionary<KeyValuePair<string, string>, AssociationCompanyDetail> res = new Dictionary<KeyValuePair<string, string>, AssociationCompanyDetail>();
            Node[] alln = Client.AssociationGetNodes(WcfManager.UserId);
            if (alln != null)
                if (alln.Length > 0)
                {
                    foreach (Node n in alln)
                        if (n.ID.Length == 15 && n.ID.StartsWith(ShahrId))
                        {
                            AssociationCompanyDetail com = Client.AssociationGetCompanyDetail(WcfManager.UserId, n.ID);
                            KeyValuePair<string, string> s = new KeyValuePair<string, string>(n.ID, n.Text);
                            res.Add(s, com);
                        }
                }
            return res;
        }

        /// <summary>
        /// A null or empty reply gives an empty dictionary; a repeated Node key makes Add throw.
        /// </summary>
        public Dictionary<Node, double> Association_GetHoldingsCompanies(short Year, short Month)
        {
            KeyValuePair<Node, double>[] data = Client.AssociationGetAllocatedPercent(WcfManager.UserId, Year, Month);
            Dictionary<Node, double> res = new Dictionary<Node, double>();
            if (data != null)
                if (data.Length > 0)
                {
                    foreach (KeyValuePair<Node, double> e in data)
                        res.Add(e.Key, e.Value);
                }
            return res;
        }

        /// <summary>
        /// Groups the reply by the holding's IdName.Id; two holding keys with the same Id share one
        /// inner dictionary.
        /// </summary>
        public Dictionary<int, Dictionary<Node, double>> Association_GetHoldingCompanies(short Year, short Month)
        {
            Dictionary<IdName, KeyValuePair<Node, double>[]> data = Client.AssociationGetShareFormInfo(WcfManager.UserId, Year, Month);
            Dictionary<int, Dictionary<Node, double>> res = new Dictionary<int, Dictionary<Node, double>>();
            if (data != null)
                if (data.Count > 0)
                {
                    foreach (IdName h in data.Keys)
                    {
                        if (!res.ContainsKey(h.Id))
                            res.Add(h.Id, new Dictionary<Node, double>());
                        if (data[h].Length > 0)
                        {
                            foreach (KeyValuePair<Node, double> com in data[h])
                                res[h.Id].Add(com.Key, com.Value);
                        }
                    }
                }
            return res;
        }

        public void Association_SetShareInfo(short Year, short Month, List<KeyValuePair<string, double>> Data)
        {
            // Converts the list to an array for the service.
            Client.AssociationModifyShareData(WcfManager.UserId, Year, Month, Data.ToArray());
        }

        public void Association_RenameNode(string Id, string Name)
        {
            Client.AssociationRenameNode(WcfManager.UserId, Id, Name);
        }

        public void Association_DeleteNode(string Id)
        {
            Client.AssociationDeleteNode(WcfManager.UserId, Id);
        }

        public string Association_AddCity(string ParentId, string CityName, AssociationCityDetail Detail)
        {
            return Client.AssociatoinAddCity(WcfManager.UserId, ParentId, CityName, Detail);
        }

        public void Association_EditCity(string CityId, AssociationCityDetail Detail)
        {
            Client.AssociationEditCity(WcfManager.UserId, CityId, Detail);
        }

        /// <summary>
        /// Deletes the city as a plain node through Association_DeleteNode.
        /// </summary>
        public void Association_DeleteCity(string CityId)
        {
            Association_DeleteNode(CityId);
        }

        public int Association_AddHolding(AssociationHoldingDetail detail)
        {
            return Client.AssociationAddHolding(WcfManager.UserId, detail);
        }

        public void Association_EditHolding(int Id, AssociationHoldingDetail detail)
        {
            Client.AssociationEditHolding(WcfManager.UserId, Id, detail);
        }

        public void Association_DeleteHolding(int Id)
        {
            Client.AssociationDeleteHolding(WcfManager.UserId, Id);
        }

        public List<AssociationHoldingDetail> Association_GetAllHolding()
        {
            // Copies the service array into a new List.
            return Client.AssociationGetAllHolding(WcfManager.UserId).ToList();
        }

        public string Association_AddCompany(string ParentId, string CompanyName, AssociationCompanyDetail Detail)
        {
            return Client.AssociationAddCompany(WcfManager.UserId, ParentId, CompanyName, Detail);
        }

        public void Association_EditCompany(string CompanyId, AssociationCompanyDetail Detail)
        {
            Client.AssociationEditCompany(WcfManager.UserId, CompanyId, Detail);
        }

        /// <summary>
        /// Deletes the node with the given id, as Association_DeleteNode does.
        /// </summary>
        public void Association_DeleteCompany(string CityId)
        {
            Client.AssociationDeleteNode(WcfManager.UserId, CityId);
        }

        public int Association_AddCompanyPart(AssociationCompanyPart CompanyPart)
        {
            return Client.AssociationAddCompanyPart(WcfManager.UserId, CompanyPart);
        }

        public int Association_EditCompanyPart(AssociationCompanyPart CompanyPart)
        {
            return Client.AssociationEditCompanyPart(WcfManager.UserId, CompanyPart);
        }

        public void Association_DeleteCompanyPart(int CompanyPartId)
        {
            Client.AssociationDeleteCompanyPart(WcfManager.UserId, CompanyPartId);
        }

        public AssociationCompanyPart[] Association_GetCompanyParts(string CompanyId)
        {
            return Client.AssociationGetAllCompanyPart(WcfManager.UserId, CompanyId);
        }

        public IdName[] Association_GetCompanyTypes()
        {
            return Client.AssociationGetAllCompanyType(WcfManager.UserId);
        }

        public string Association_AddCostums(string CostumName)
        {
            return Client.Setting_Association_AddCustoms(WcfManager.UserId, CostumName);
        }

        public void Association_EditCostums(string CostumId, string CostumName)
        {
            Client.Setting_Association_EditCustoms(WcfManager.UserId, CostumId, CostumName);
        }

        public void Association_DeleteCostums(string CostumId)
        {
            Client.Setting_Association_DeleteCustoms(WcfManager.UserId, CostumId);
        }

        public KeyValuePair<string, string>[] Association_GetAllCostums()
        {
            return Client.Setting_Association_GetAllCustoms(WcfManager.UserId);
        }

        public string Association_AddCountry(string CountryName)
        {
            return Client.Setting_Association_AddCountry(WcfManager.UserId, CountryName);
        }

        public void Association_EditCountry(string CountryId, string CountryName)
        {
            Client.Setting_Association_EditCountry(WcfManager.UserId, CountryId, CountryName);
        }

        public void Association_DeleteCountry(string CountryId)
        {
            Client.Setting_Association_DeleteCountry(WcfManager.UserId, CountryId);
        }

        public KeyValuePair<string, string>[] Association_GetAllCountry()
        {
            return Client.Setting_Association_GetAllCountry(WcfManager.UserId);
        }

        public string Association_AddTypeOfPrice(string TypeOfPriceId, int Price)
        {
            return Client.Setting_Association_AddTypeOfPrice(WcfManager.UserId, TypeOfPriceId, Price);
        }

        public void Association_EditTypeOfPrice(string TypeOfPriceId, string TypeOfPriceName, int Price)
        {
            Client.Setting_Association_EditTypeOfPrice(WcfManager.UserId, TypeOfPriceId, TypeOfPriceName, Price);
        }

        public void Association_DeleteTypeOfPrice(string TypeOfPriceId)
        {
            Client.Setting_Association_DeleteTypeOfPrice(WcfManager.UserId, TypeOfPriceId);
        }

        public KeyValuePair<KeyValuePair<string, string>, int>[] Association_GetAllTypeOfPrice()
        {
            return Client.Setting_Association_GetAllTypeOfPrice(WcfManager.UserId);
        }

        public string[] Association_GetCostumCountries(string CostumId)
        {
            return Client.Setting_Association_GetCountryCustoms(WcfManager.UserId, CostumId);
        }

        /// <summary>
        /// The service takes the country ids before CostumId, the reverse of this method's
        /// parameter order.
        /// </summary>
        public void Association_SetCostumCountries(string CostumId, string[] CountriesId)
        {
            Client.Setting_Association_SetCountryCustoms(WcfManager.UserId, CountriesId, CostumId);
        }
    }
}
