/*
 * Fetches and saves data-entry form content for one company through a service client, passing the
 * session object's UserId into each service call. The constructor stores the client, the session
 * and the company id. It then loads the Fuel_GetCalory entries for the given month into two lookup
 * tables, so they are filled before any form method runs. Info methods gather lookups by walking
 * the unit ids the session lists for the company under an access category. Get and set methods
 * exchange flat arrays of string-keyed doubles, and the parsing methods split those keys back into
 * units, materials and transfers.
 */
namespace FormUtility
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Linq;
    using UtilityBase;
    using StringResources;
    
    public class DataEntryManager
    {
        public LorrivioServiceClient Client;
        public LorrivioWcfManager WcfManager;
        public int CompanyId;
        /// <summary>
        /// Filled only by the constructor, from fuel entries of kind 7, keyed by each entry's inner
        /// id.
        /// </summary>
        public Dictionary<int, double> MazotCost;
        /// <summary>
        /// Filled only by the constructor, from fuel entries of kind 8, keyed by each entry's inner
        /// id.
        /// </summary>
        public Dictionary<int, double> GasCost;

        /// <summary>
        /// Any exception from the service call is shown in a message box and turned into an empty
        /// array, so callers get either the server's entries or zero entries. Each entry's key is a
        /// (kind, id) pair and its value the amount. The service takes year and month before the
        /// company id, the reverse of this method's parameter order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyValuePair<KeyValuePair<int, int>, double>[] Fuel_GetCalory(int CompanyId, int Year, int Month)
        {
            try
            {
                return Client.Setting_Fuel_GetCalory(WcfManager.UserId, Year,Month,CompanyId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return new KeyValuePair<KeyValuePair<int, int>, double>[0];
            }
        }

        /// <summary>
        /// Kind 7 entries go to MazotCost and kind 8 entries to GasCost, each keyed by the inner
        /// id; entries of other kinds are dropped. For example ((7, 3), 9.5) becomes MazotCost[3] =
        /// 9.5. Dictionary.Add throws on a repeated id within one kind, and this loop runs outside
        /// the try in Fuel_GetCalory, so that exception leaves the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataEntryManager(string UserName, int CompanyId, LorrivioServiceClient client, LorrivioWcfManager service, DateTime time)
        {
            Client = client;
            WcfManager = service;
            this.CompanyId = CompanyId;
            MazotCost = new Dictionary<int, double>();
            GasCost = new Dictionary<int, double>();
            var result = Fuel_GetCalory(CompanyId,time.Year, time.Month);
            // A null result from the service is skipped here, leaving both tables empty.
            if (result != null)
                if (result.Length > 0)
                {
                    foreach (var item in result)
                        if (item.Key.Key == 7)
                            MazotCost.Add(item.Key.Value, item.Value);
                        else if (item.Key.Key == 8)
                            GasCost.Add(item.Key.Value, item.Value);
                }
        }

        /// <summary>
        /// Makes one service call per unit the session lists under Report_Company_Production for
        /// this company and returns each unit's form info keyed by unit id. The session map is
        /// indexed directly, so that access entry and this company must be present in it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<int, ProductionFormInfo> Forms_Productgetinfo(int DepartmentId)
        {
            Dictionary<int, ProductionFormInfo> myunits = new Dictionary<int, ProductionFormInfo>();
            foreach (int item in WcfManager.MyUnitsOfCompany[AccessEnum.Report_Company_Production][CompanyId].Keys)
            {
                ProductionFormInfo res = Client.Department_GetProductionFormInfo(WcfManager.UserId, item, DepartmentId);
                myunits.Add(item, res);
            }
            return myunits;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_ProductSetData(KeyValuePair<string, double>[] Data, DateTime time)
        {
            Client.Department_ModifyProductionData(WcfManager.UserId, time, Data);
        }

        /// <summary>
        /// Sends the whole unit list for Report_Company_Production in a single call, forwards i as
        /// the service's last argument and returns the server array unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyValuePair<string, double>[] Forms_ProductGetData(int i, DateTime time)
        {
            List<KeyValuePair<string, double>> retunValue = new List<KeyValuePair<string, double>>();

            List<int> myunits = new List<int>();
            foreach (int item in WcfManager.MyUnitsOfCompany[AccessEnum.Report_Company_Production][CompanyId].Keys)
            {
                myunits.Add(item);
            }
            KeyValuePair<string, double>[] res = Client.Department_GetProductionData(WcfManager.UserId, time, myunits.ToArray(), i);
            return res;
        }

        /// <summary>
        /// If the session has no Company access entry for this CompanyId, the service is not called
        /// and a newly constructed DeliveryFormInfo1 is returned, so callers get an object rather
        /// than null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DeliveryFormInfo1 Forms_DeliveryGetInfo()
        {
            var retunValue = new DeliveryFormInfo1();
            if (WcfManager.MyUnitsOfCompany.ContainsKey(AccessEnum.Company))
                if (WcfManager.MyUnitsOfCompany[AccessEnum.Company].ContainsKey(CompanyId))
                {
                    retunValue = Client.Department_GetDeliveryFormInfo(WcfManager.UserId, CompanyId);
                }
            return retunValue;
        }

        /// <summary>
        /// Uses the same access check as Forms_DeliveryGetInfo; without access, a new
        /// ExportFormInfo is returned instead of calling the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportFormInfo Forms_GomrokGetInfo()
        {
            var retunValue = new ExportFormInfo();
            if (WcfManager.MyUnitsOfCompany.ContainsKey(AccessEnum.Company))
                if (WcfManager.MyUnitsOfCompany[AccessEnum.Company].ContainsKey(CompanyId))
                {
                    retunValue = Client.Department_GetExportFormInfo(WcfManager.UserId, CompanyId);
                }
            return retunValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyValuePair<string, string> Forms_DeliverySetData(DateTime time, KeyValuePair<string, double>[] Data)
        {
            return Client.Department_ModifyDeliveryData(WcfManager.UserId, time, Data);
        }

        /// <summary>
        /// Units is sent exactly as the caller gives it rather than taken from the session, and the
        /// server array is returned as a list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<KeyValuePair<string, double>> Forms_DeliveryGetData(DateTime time, int[] Units, int DeliveryTypeId, int SecondDeliveryTypeId, int MachineId, string Dest1, string Dest2, string Dest3)
        {
            List<KeyValuePair<string, double>> retunValue = new List<KeyValuePair<string, double>>();

            KeyValuePair<string, double>[] res = Client.Department_GetDeliveryData(WcfManager.UserId, time, Units, DeliveryTypeId, SecondDeliveryTypeId, MachineId, Dest1, Dest2, Dest3);
            return res.ToList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<KeyValuePair<string, double>> Forms_GomrokGetData(DateTime time, int MachineId, string Dest1, string Dest2, string Dest3)
        {
            List<KeyValuePair<string, double>> retunValue = new List<KeyValuePair<string, double>>();

            KeyValuePair<string, double>[] res = Client.Department_GetExportData(WcfManager.UserId, time, CompanyId,MachineId, Dest1, Dest2, Dest3);
            return res.ToList();
        }

        /// <summary>
        /// Makes one service call for each of kinds 1 through 4. Each kind gets a label from the
        /// string table and an empty material list. Each returned material id is then recorded once
        /// in Materials, keeping the first name seen, and once in that kind's list. A material
        /// returned for two kinds therefore appears in both kind lists but only once in Materials.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemainFormInfo Forms_RemainGetInfo()
        {
            RemainFormInfo RetunValue = new RemainFormInfo();
            for (int j = 1; j < 5; j++)
            {
                KeyValuePair<int, string>[] materials = Client.Department_GetRemainForminfo(WcfManager.UserId, j);
                if (!RetunValue.Kind.ContainsKey(j))
                {
                    switch (j)
                    {
                        case 1:
                            RetunValue.Kind.Add(j, StringTable.GetString(25084));
                            RetunValue.KindMaterials.Add(j, new List<int>());
                            break;
                        case 2:
                            RetunValue.Kind.Add(j, StringTable.GetString(25108));
                            RetunValue.KindMaterials.Add(j, new List<int>());
                            break;
                        case 3:
                            RetunValue.Kind.Add(j, StringTable.GetString(25128));
                            RetunValue.KindMaterials.Add(j, new List<int>());
                            break;
                        case 4:
                            RetunValue.Kind.Add(j, StringTable.GetString(25144));
                            RetunValue.KindMaterials.Add(j, new List<int>());
                            break;

                    }
                }
                foreach (var mat in materials)
                {
                    if (!RetunValue.Materials.ContainsKey(mat.Key))
                        RetunValue.Materials.Add(mat.Key, mat.Value);
                    if (!RetunValue.KindMaterials[j].Contains(mat.Key))
                        RetunValue.KindMaterials[j].Add(mat.Key);
                }

            }
            return RetunValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_RemainSetData(DateTime time, List<KeyValuePair<string, double>> OtherData)
        {
            Client.Department_ModifyRemainData(WcfManager.UserId, time, OtherData.ToArray());
        }

        /// <summary>
        /// Requests remain data for every unit listed under Stock access in one call, then regroups
        /// the flat result by unit. Units are keyed by their position in the list, not by id: with
        /// units 12 and 40, unit 12's entries go under key 0 and unit 40's under key 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<int, Dictionary<string, double>> Forms_RemainGetOtherData(DateTime time)
        {
            Dictionary<int, Dictionary<string, double>> refOder = new Dictionary<int, Dictionary<string, double>>();
            List<int> myunits = new List<int>();
            foreach (int item in WcfManager.MyUnitsOfCompany[AccessEnum.Stock][CompanyId].Keys)
            {
                int i = item;
                myunits.Add(i);
            }
            KeyValuePair<string, double>[] res = Client.Department_GetRemainData(WcfManager.UserId, time, myunits.ToArray());
            int indexD = -1;
            foreach (var item in myunits)
            {
                int i = item;
                indexD++;
                refOder.Add(indexD, new Dictionary<string, double>());
                // An entry belongs to the current unit when its key starts with the unit id
                // followed by string 25158; the text after the first comma becomes the inner key.
                // A unit with no matching entries still gets an empty dictionary, and a repeated
                // inner key for one unit makes Add throw.
                foreach (var rem in res)
                    if (rem.Key.StartsWith(i + StringTable.GetString(25158)))
                    {
                        int index = rem.Key.IndexOf(',');
                        refOder[indexD].Add(rem.Key.Remove(0, index + 1), rem.Value);
                    }
            }
            return refOder;
        }

        /// <summary>
        /// Merges the materials reported for each UsedProductControl unit, making one service call
        /// per unit and keeping the first name seen for each material id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyUsedFormInfo Forms_UsedGetInfo()
        {
            MyUsedFormInfo returnValue = new MyUsedFormInfo();
            foreach (int item in WcfManager.MyUnitsOfCompany[AccessEnum.UsedProductControl][CompanyId].Keys)
            {
                UsedFormInfo res = Client.Department_GetUsedFormInfo(WcfManager.UserId, item);
                foreach (var mat in res.Materials)
                {
                    if (!returnValue.Materials.ContainsKey(mat.Key))
                        returnValue.Materials.Add(mat.Key, mat.Value);

                }
                returnValue.Koll = res.CompaniesAndUnits;
            }
            return returnValue;
        }

        /// <summary>
        /// Uses the UserId and CompanyId passed in, not the session's UserId or this manager's
        /// CompanyId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_UsedSetData(int UserId, int CompanyId, DateTime time, List<KeyValuePair<string, double>> Data)
        {
            Client.Department_ModifyUsedData(UserId, CompanyId, time, Data.ToArray());
        }

        /// <summary>
        /// Fetches used-product data for all UsedProductControl units in one call, then rescans the
        /// whole result for each unit in list order. Keys are compared in lower case. An entry
        /// passes the filter if it starts with the unit-specific prefix built from strings 25164
        /// and 25172 around the unit id, or with prefix 25178 or 25186. Passing entries are then
        /// sorted by three more prefixes into unit materials, sends and receives. A null or empty
        /// result leaves the new MyUsedFormData unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyUsedFormData Forms_UsedGetData(DateTime time)
        {
            MyUsedFormData returnValue = new MyUsedFormData();
            List<int> myunits = new List<int>();
            foreach (int item in WcfManager.MyUnitsOfCompany[AccessEnum.UsedProductControl][CompanyId].Keys)
            {
                int i = item;
                myunits.Add(i);
            }
            KeyValuePair<string, double>[] res = Client.Department_GetUsedData(WcfManager.UserId, time, myunits.ToArray());
            int indexD = -1;
            foreach (var item in myunits)
            {
                int i = item;
                indexD++;
                if (res != null)
                    if (res.Length > 0)
                    {
                        foreach (var rem in res)
                            if (rem.Key.ToLower().StartsWith(StringTable.GetString(25164) + i + StringTable.GetString(25172)) || rem.Key.ToLower().StartsWith(StringTable.GetString(25178)) || rem.Key.ToLower().StartsWith(StringTable.GetString(25186)))
                            {
                                // Material entries lose their first two characters and everything
                                // through the first comma, so "ab12,5" becomes "12,5" and then
                                // "5". The rest is stored under the unit's position index joined
                                // with string 25202, so the key names the unit by position rather
                                // than id.
                                if (rem.Key.ToLower().StartsWith(StringTable.GetString(25194)))
                                {
                                    string mat = rem.Key;
                                    mat = mat.Remove(0, 2);
                                    int index = mat.IndexOf(',');
                                    mat = mat.Remove(0, index + 1);
                                    returnValue.UnitMaterials.Add(indexD + StringTable.GetString(25202) + mat, rem.Value);
                                }
                                else if (rem.Key.ToLower().StartsWith(StringTable.GetString(25208)))
                                {
                                    string mat = rem.Key;
                                    mat = mat.Remove(0, 2);
                                    string[] val = mat.Split(',');
                                    if (int.Parse(val[1]) == i)
                                        returnValue.Sends.Add(new Send()
                                        {
                                            SourceCompany = CompanyId,
                                            SourceUnit = int.Parse(val[1]),
                                            DestType = int.Parse(val[0]),
                                            DestCompany = int.Parse(val[2]),
                                            DestUnit = int.Parse(val[3]),
                                            Value = rem.Value
                                        }, rem.Value);
                                }
                                else if (rem.Key.ToLower().StartsWith(StringTable.GetString(25216)))
                                {
                                    string mat = rem.Key;
                                    mat = mat.Remove(0, 2);
                                    string[] val = mat.Split(',');
                                    if (int.Parse(val[1]) == i)
                                        returnValue.Recives.Add(new Recieve()
                                        {
                                            DestCompany = CompanyId,
                                            DestUnit = int.Parse(val[1]),
                                            SourceType = int.Parse(val[0]),
                                            SourceCompany = int.Parse(val[2]),
                                            SourceUnit = int.Parse(val[3]),
                                            Value = rem.Value

                                        }, rem.Value);
                                }
                            }
                    }


            }
            return returnValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_StopingGetInfo()
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_StopingSetData()
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_StopingGetData()
        {

        }

        /// <summary>
        /// The association methods work by year and month and send no company id; this one returns
        /// the server's string pairs as a list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<KeyValuePair<string, string>> Forms_AssociationGetInfo(short Year, short Month)
        {
            KeyValuePair<string, string>[] res=Client.AssociationGetProductFormInfo(WcfManager.UserId, Year, Month);
            return res.ToList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forms_AssociationSetData(short Year, short Month, List<AssociationProductData> Data)
        {
            Client.AssociationModifyProductData(WcfManager.UserId, Year, Month, Data.ToArray());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<AssociationProductData> Forms_AssociationGetData(short Year, short Month)
        {
            return Client.AssociationGetProductData(WcfManager.UserId, Year, Month).ToList();
        }


    }

}
