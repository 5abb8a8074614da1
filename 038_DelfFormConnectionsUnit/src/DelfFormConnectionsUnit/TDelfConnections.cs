/*
 * Reads and edits the links between parent and child forms of a package, which are stored as
 * encoded attributes in a tree of binary metadata. Each private walker asks
 * TDelfInterface.GetMetaData for the nodes under a path, calls itself on start and end nodes, and
 * inspects attribute definitions. An attribute definition counts as a connection field when a
 * "PossibleForms" attribute can be built beside it, and its "value" attribute holds a bracketed
 * list of enclosure numbers. Connecting appends a child's enclosure number to that list, and
 * disconnecting removes it again. The small private structs carry search state by ref through the
 * recursion. GetFieldConnections returns a list that SetFieldConnections writes back and frees.
 */
namespace DelfFormConnectionsUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using DelfFormConnectionsUnit.Units;
    using DelfAddressUnit;
    using DelfAttributesUnit;
    using DelfEncodedUnit;
    using DelfFormsUnit;
    using DelfInterfaceUnit;
    using DelfPackageDataUnit;
    using DelfTypesUnit;

    [TUnitName("DelfFormConnectionsUnit")]
    public partial class TDelfConnections
    {
        /// <summary>
        /// State shared by every level of the recursive FindConnectionField; once Found is set, the
        /// loop at each level stops, so the first qualifying match ends the whole walk.
        /// </summary>
        private struct ConnectionSearch
        {
            /// <summary>
            /// How many earlier matches to skip before one counts; 0 takes the first matching field
            /// and 2 takes the third.
            /// </summary>
            public int aStupidHitIndex;
            /// <summary>
            /// Compared with each PossibleForms entry after that entry loses its first character.
            /// </summary>
            public string ChildForm;
            public bool Found;
        }

        /// <summary>
        /// Carries the enclosure number to remove down through RemoveEnclosureFromFields without
        /// adding a parameter to each level.
        /// </summary>
        private struct EnclosureRemoval
        {
            public int aEnclNo;
        }

        /// <summary>
        /// The parent's own enclosure number, which CollectChildEnclosures leaves out; 0 when the
        /// parent has no Enclosure attribute.
        /// </summary>
        private struct ChildEnclosureFilter
        {
            public int myEncl;
        }

        /// <summary>
        /// Result stays null until the first connection field is found, so a form without such
        /// fields gives null rather than an empty list.
        /// </summary>
        private struct FieldConnectionResult
        {
            public Borland.Vcl.TObjectList Result;
        }

        /// <summary>
        /// Builds the address of the parent form instance's binary root and searches it for a field
        /// whose PossibleForms list names ChildForm. On success the out parameters get the
        /// attribute numbers of that PossibleForms attribute and of the field's "value" attribute.
        /// They stay 0 when no address can be built or nothing matches. aStupidHitIndex picks the
        /// nth match: with 1, the first match is skipped and the second is returned.
        /// </summary>
        internal static bool ConnectionFieldNo(string PackageId, int aRootId, [In] string ParentForm, int ParentFormInstance, [In] string ChildForm, out int PossibleFormsAttr, out int ValueAttr, [In, DefaultParameterValue(0)] int aStupidHitIndex)
        {
            ConnectionSearch search;
            // Counts the matches skipped so far; it is passed by ref so the count goes on across
            // nested levels.
            int hitIndex = 0;
            PossibleFormsAttr = 0;
            ValueAttr = 0;
            search.aStupidHitIndex = aStupidHitIndex;
            search.ChildForm = ChildForm;
            search.Found = false;
            IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, ParentForm, ParentFormInstance, "", "", "", -1, "", "", true);
            // When the address cannot be built, the search never runs and the result is false.
            return ((address != null) && FindConnectionField(ref ValueAttr, ref PossibleFormsAttr, ref search, address.BinPath, ref hitIndex));
        }

        /// <summary>
        /// True when the parent instance has at least one field that accepts ChildForm; the
        /// attribute numbers found are thrown away.
        /// </summary>
        public static bool CanConnectForm(string PackageId, int aRootId, [In] string ParentForm, int ParentFormInstance, [In] string ChildForm)
        {
            int num;
            int num2;
            return ConnectionFieldNo(PackageId, aRootId, ParentForm, ParentFormInstance, ChildForm, out num, out num2, 0);
        }

        /// <summary>
        /// Returns true only when both names are non-empty and the parent's ChildList holds no
        /// entry "B" followed by ChildForm; an empty name on either side gives false.
        /// </summary>
        public static bool CanDisconnectForm(string PackageId, int aRootId, [In] string ParentForm, int ParentFormInstance, [In] string ChildForm)
        {
            bool flag = false;
            if (!string.IsNullOrEmpty(ParentForm) && !string.IsNullOrEmpty(ChildForm))
            {
                // Filled by GetChildList and freed in the finally block even if parsing throws.
                Borland.Vcl.TStringList aChildList = new Borland.Vcl.TStringList();
                try
                {
                    GetChildList(PackageId, aRootId, ParentForm, ParentFormInstance, ref aChildList);
                    flag = aChildList.IndexOf("B" + ChildForm) < 0;
                }
                finally
                {
                    aChildList.Free();
                }
            }
            return flag;
        }

        /// <summary>
        /// Tries every form of the package as the parent and discards which one succeeded.
        /// </summary>
        public static bool CanConnectForm(string PackageId, int aRootId, [In] string ChildForm)
        {
            string str;
            int num;
            return CanConnectForm(PackageId, aRootId, ChildForm, out str, out num);
        }

        /// <summary>
        /// Walks all forms of the package and returns the first whose instance can take ChildForm,
        /// reporting its form id and instance. Each form id is tried once: later instances of a
        /// form id already seen are skipped, even when the first instance could not connect. When
        /// nothing qualifies, the result is false, ParentForm is empty and ParentMult is -1.
        /// </summary>
        public static bool CanConnectForm(string PackageId, int aRootId, [In] string ChildForm, out string ParentForm, out int ParentMult)
        {
            bool flag;
            int num2;
            int num3;
            bool flag2 = false;
            ParentForm = Borland.Vcl.Units.SysUtils.EmptyStr;
            ParentMult = -1;
            TFormInstanceObjectList list = TDelfInterface.GetInstance().GetAllForms(PackageId, aRootId, true);
            Borland.Vcl.TStringList list2 = new Borland.Vcl.TStringList();
            try
            {
                num3 = 0;
                num2 = list.Count - 1;
                // The loop runs num3 from 0 to Count-1 and is skipped completely for an empty form
                // list.
                flag = num3 <= num2;
                if (flag)
                {
                    while (true)
                    {
                        // list2 records the form ids already seen and is what makes each id be
                        // tried once.
                        if (list2.IndexOf(list.get_Items(num3).FormId) < 0)
                        {
                            list2.Add(list.get_Items(num3).FormId);
                            if (CanConnectForm(PackageId, aRootId, list.get_Items(num3).FormId, list.get_Items(num3).DelfAddress.Instance, ChildForm))
                            {
                                ParentForm = list.get_Items(num3).FormId;
                                ParentMult = list.get_Items(num3).DelfAddress.Instance;
                                flag2 = true;
                                break;
                            }
                        }
                        // Manual end of a Delphi-style for loop: it stops after index num2 or at
                        // the break above.
                        if (num3 != num2)
                        {
                            num3++;
                            continue;
                        }
                        break;
                    }
                }
            }
            finally
            {
                // FreeAndNil takes an object by ref, so each list passes through a temporary of
                // type object and is cast back; both lists are released whether or not the loop
                // ended early.
                object obj1 = list;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj1);
                list = obj1 as TFormInstanceObjectList;
                object obj2 = list2;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj2);
                list2 = obj2 as Borland.Vcl.TStringList;
            }
            return flag2;
        }

        /// <summary>
        /// Adds ChildEnclNo to every field of the parent that accepts ChildForm, not only the
        /// first. For hitIndex 0, 1, 2 and so on it reruns the search, skipping that many matches,
        /// until none is left. Each matched value is read, stripped of its brackets, parsed into an
        /// instance list, extended and written back inside brackets: a value holding 3 and 7
        /// becomes the list 3, 7, 9 for ChildEnclNo 9. The result is true when at least one field
        /// was written.
        /// </summary>
        public static bool ConnectForm(string PackageId, int aRootId, [In] string ParentForm, int ParentFormInstance, [In] string ChildForm, int ChildEnclNo)
        {
            int hitIndex;
            int num;
            int num2;
            bool flag = false;
            for (hitIndex = 0; ConnectionFieldNo(PackageId, aRootId, ParentForm, ParentFormInstance, ChildForm, out num2, out num, hitIndex); hitIndex++)
            {
                // A new address on each pass, because its BinPath.Attribute is set to the value
                // attribute of the match found on that pass.
                IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, ParentForm, ParentFormInstance, "", "", "", -1, "", "", true);
                address.BinPath.Attribute = num;
                string encodedAttribute = TDelfAttributes.GetEncodedAttribute(address);
                // The brackets are removed before parsing and put back when the text is rebuilt
                // below.
                string enclosures = TEncodedParser.RemoveListSyntax(encodedAttribute);
                TDelfInstanceList list = new TDelfInstanceList();
                try
                {
                    TEncodedParser.MakeEnclosureList(enclosures, list, true);
                    list.Add(ChildEnclNo);
                    string text = "[" + TEncodedParser.MakeListEnclosureStr(list) + "]";
                    TDelfAttributes.SetEncodedAttribute(address, text);
                    flag = true;
                }
                finally
                {
                    list.Free();
                }
            }
            return flag;
        }

        /// <summary>
        /// Removes aEnclNo from the fields found under the parent form instance; when the address
        /// cannot be built, nothing changes.
        /// </summary>
        public static void DisconnectForm(string PackageId, int aRootId, int aEnclNo, [In] string ParentFormId, int ParentInstance)
        {
            EnclosureRemoval removal;
            removal.aEnclNo = aEnclNo;
            IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, ParentFormId, ParentInstance, "", "", "", -1, "", "", false);
            if (address != null)
            {
                RemoveEnclosureFromFields(ref removal, address.BinPath);
            }
        }

        /// <summary>
        /// Appends to aEncList the enclosure entries stored in the parent instance's connection
        /// fields, except the parent's own enclosure number. Entries are added as the text they
        /// have in the field. The caller's list is not cleared first.
        /// </summary>
        public static void ChildForms(string PackageId, int aRootId, [In] string Form, int Instance, ref Borland.Vcl.TStringList aEncList)
        {
            ChildEnclosureFilter filter;
            IDelfAddress address2 = TDelfAddressFactory.New(PackageId, aRootId, Form, Instance, "", "", "", -1, "", "", true);
            filter.myEncl = 0;
            // This address points at the form's Enclosure attribute; if it cannot be built, myEncl
            // stays 0 and only entries equal to 0 are filtered out.
            IDelfAddress address3 = TDelfAddressFactory.New(PackageId, aRootId, Form, Instance, -1, "Enclosure", false);
            if (address3 != null)
            {
                filter.myEncl = TDelfAttributes.GetIntAttribute(address3);
            }
            CollectChildEnclosures(ref aEncList, ref filter, address2.BinPath);
        }

        /// <summary>
        /// Appends the "value" address of each connection field under the form instance to
        /// DelfAddressList without clearing it first.
        /// </summary>
        public static void GetFormConnectedFields(fb Self, string PackageId, int aRootId, [In] string Form, int Instance, ref Borland.Vcl.TInterfaceList DelfAddressList)
        {
            IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, Form, Instance, "", "", "", -1, "", "", true);
            CollectConnectedFields(ref DelfAddressList, address.BinPath);
        }

        /// <summary>
        /// Reads the form instance's ChildList attribute into aChildList; when the address cannot
        /// be built, the list is left as it was. Callers look for entries made of "B" plus a form
        /// id.
        /// </summary>
        public static void GetChildList(string PackageId, int aRootId, [In] string aForm, int aInstance, ref Borland.Vcl.TStringList aChildList)
        {
            IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, aForm, aInstance, "", "", "", -1, "", "ChildList", false);
            if (address != null)
            {
                TEncodedParser.ParseAsStringList(aChildList, TDelfAttributes.GetEncodedAttribute(address), true, false);
            }
        }

        /// <summary>
        /// For each TFieldConnection, reads that field's accepted-forms text and its value list,
        /// and adds one TPossibleConnection per enclosure number, all carrying the same
        /// PossibleForms text. A null aFieldConnectionList adds nothing. StrToInt raises on a value
        /// entry that is not an integer.
        /// </summary>
        public static void GetChildForms(string PackageId, int aRootId, [In] string aForm, int aInstance, Borland.Vcl.TObjectList aFieldConnectionList, ref Borland.Vcl.TObjectList aChildList)
        {
            int num;
            int num2;
            int num3;
            int num4;
            if (aFieldConnectionList != null)
            {
                TPossibleConnection connection;
                TFieldConnection connection2;
                IDelfAddress address2;
                IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, aForm, aInstance, "", "", "", -1, "", "", true);
                num2 = 0;
                num = aFieldConnectionList.Count - 1;
                if (num2 <= num)
                {
                    do
                    {
                        string allTypesAttribute;
                        Borland.Vcl.TStringList list;
                        connection2 = aFieldConnectionList.get_Items(num2) as TFieldConnection;
                        // The one root address is reused for every field, with its attribute
                        // switched to the accepted-forms attribute of the current connection.
                        address.BinPath.Attribute = connection2.AcceptedFormsAttributes;
                        // A clone, so its attribute can point at the value field while address
                        // keeps the accepted-forms attribute for the read below.
                        address2 = address.Clone();
                        address2.BinPath.Attribute = connection2.ValueAttribute;
                        allTypesAttribute = TDelfAttributes.GetEncodedAttribute(address);
                        list = TEncodedParser.ParseAsStringList(TDelfAttributes.GetEncodedAttribute(address2), true, false);
                        try
                        {
                            num4 = 0;
                            num3 = list.Count - 1;
                            if (num4 <= num3)
                            {
                                do
                                {
                                    connection = new TPossibleConnection();
                                    connection.EnclNo = Borland.Vcl.Units.SysUtils.StrToInt(list.get_Strings(num4));
                                    connection.PossibleForms = allTypesAttribute;
                                    aChildList.Add(connection);
                                }
                                while (num4++ != num3);
                            }
                        }
                        finally
                        {
                            object obj1 = list;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj1);
                            list = obj1 as Borland.Vcl.TStringList;
                        }
                    }
                    while (num2++ != num);
                }
            }
        }

        /// <summary>
        /// Fills ListOfInstance with the instances of aChildForm and then narrows it for the
        /// parent. If the parent's ChildList has "B" plus aChildForm, the list is kept whole.
        /// Otherwise only instances whose Enclosure number appears in one of the parent's
        /// connection fields remain, and all are removed when the parent has no such fields. An
        /// empty list returns at once.
        /// </summary>
        public static void GetChildInstancesOfForm(string PackageId, int aRootId, [In] string aForm, int aInstance, [In] string aChildForm, ref TDelfInstanceList ListOfInstance)
        {
            bool flag;
            int num;
            int num2;
            int num3;
            DelfFormsUnit.TDelfForms.ListOfFormInstance(PackageId, aRootId, aChildForm, ListOfInstance);
            if (ListOfInstance.Count != 0)
            {
                Borland.Vcl.TStringList list = new Borland.Vcl.TStringList();
                GetChildList(PackageId, aRootId, aForm, aInstance, ref list);
                if (list.IndexOf("B" + aChildForm) < 0)
                {
                    Borland.Vcl.TObjectList list2 = new Borland.Vcl.TObjectList();
                    Borland.Vcl.TObjectList list3 = new Borland.Vcl.TObjectList();
                    try
                    {
                        list3 = GetFieldConnections(PackageId, aRootId, aForm, aInstance);
                        if (list3 != null)
                        {
                            GetChildForms(PackageId, aRootId, aForm, aInstance, list3, ref list2);
                            // Walks from the last index down to 0, so deleting the current
                            // instance does not move the entries still to be visited.
                            num = ListOfInstance.Count - 1;
                            if (num >= 0)
                            {
                                do
                                {
                                    IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, aChildForm, ListOfInstance.get_Instance(num), -1, "Enclosure", false);
                                    // An instance whose Enclosure address cannot be built is kept
                                    // without a check.
                                    if (address != null)
                                    {
                                        int intAttribute = TDelfAttributes.GetIntAttribute(address);
                                        flag = false;
                                        num2 = list2.Count - 1;
                                        num3 = 0;
                                        if (num3 <= num2)
                                        {
                                            do
                                            {
                                                // flag becomes true at the first entry whose EnclNo
                                                // equals the instance's enclosure and stays true to
                                                // the end; with entries 4 and 9 and an instance
                                                // enclosure of 9, it turns true at index 1 and the
                                                // instance is kept.
                                                if (!flag && ((list2.get_Items(num3) as TPossibleConnection).EnclNo != intAttribute))
                                                {
                                                    flag = false;
                                                }
                                                else
                                                {
                                                    flag = true;
                                                }
                                            }
                                            while (num3++ != num2);
                                        }
                                        if (!flag)
                                        {
                                            ListOfInstance.Delete(ListOfInstance.get_Instance(num));
                                        }
                                    }
                                }
                                while (--num != -1);
                            }
                        }
                        else
                        {
                            // The parent has no connection fields, so no instance can be connected
                            // and every one is deleted.
                            num = ListOfInstance.Count - 1;
                            if (num >= 0)
                            {
                                do
                                {
                                    ListOfInstance.Delete(ListOfInstance.get_Instance(num));
                                }
                                while (--num != -1);
                            }
                        }
                    }
                    finally
                    {
                        list2.Free();
                        // list3 holds whatever GetFieldConnections returned, which can be null.
                        if (list3 != null)
                        {
                            list3.Free();
                        }
                    }
                }
                list.Free();
            }
        }

        /// <summary>
        /// Returns one TFieldConnection per connection field under the form instance, or null when
        /// there are none. The caller owns the list, and SetFieldConnections frees it.
        /// </summary>
        public static Borland.Vcl.TObjectList GetFieldConnections(string PackageId, int aRootId, [In] string aForm, int aInstance)
        {
            FieldConnectionResult connections;
            connections.Result = null;
            IDelfAddress binStart = TDelfAddressFactory.New(PackageId, aRootId, aForm, aInstance, "", "", "", -1, "", "", true);
            CollectFieldConnections(ref connections, binStart.BinPath);
            return connections.Result;
        }

        /// <summary>
        /// Writes each entry's ConnectedForms text back into its value attribute via
        /// SetAllTypesAttribute, skipping entries with empty text, then frees aList, which the
        /// caller must not use afterwards. A null list does nothing.
        /// </summary>
        public static void SetFieldConnections(string PackageId, int aRootId, [In] string aForm, int aInstance, Borland.Vcl.TObjectList aList)
        {
            int num;
            int num2;
            if (aList != null)
            {
                TFieldConnection connection;
                IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, aForm, aInstance, "", "", "", -1, "", "", true);
                num = 0;
                num2 = aList.Count - 1;
                if (num <= num2)
                {
                    do
                    {
                        connection = aList.get_Items(num) as TFieldConnection;
                        address.BinPath.Attribute = connection.ValueAttribute;
                        if (!string.IsNullOrEmpty(connection.ConnectedForms))
                        {
                            TDelfAttributes.SetAllTypesAttribute(address, connection.ConnectedForms);
                        }
                    }
                    while (num++ != num2);
                }
                aList.Free();
            }
        }

        /// <summary>
        /// Finds the first form instance whose Enclosure attribute equals EnclNo, by a linear scan
        /// of all forms. When EnclNo is 0 or less, or nothing matches, the result is false, Form is
        /// empty and Instance is 0.
        /// </summary>
        public static bool GetInstanceFromEnclno(string PackageId, int RootId, int EnclNo, ref string Form, ref int Instance)
        {
            int num;
            int num2;
            int num3;
            bool flag = false;
            Form = Borland.Vcl.Units.SysUtils.EmptyStr;
            Instance = 0;
            if (EnclNo > 0)
            {
                TFormInstanceObjectList list = TDelfInterface.GetInstance().GetAllForms(PackageId, RootId, true);
                try
                {
                    num = 0;
                    num2 = list.Count - 1;
                    // From here num holds the attribute value just read, while num3 is the loop
                    // index.
                    num3 = num;
                    if (num3 <= num2)
                    {
                        do
                        {
                            IDelfAddress address = list.get_Items(num3).DelfAddress.NewExtendWithAttribute("Enclosure", true);
                            num = TDelfAttributes.GetIntAttribute(address);
                            if (num == EnclNo)
                            {
                                Form = list.get_Items(num3).FormId;
                                Instance = list.get_Items(num3).DelfAddress.Instance;
                                flag = true;
                                break;
                            }
                        }
                        while (num3++ != num2);
                    }
                }
                finally
                {
                    list.Free();
                }
            }
            return flag;
        }

        /// <summary>
        /// Writes aEnclNo as the form instance's enclosure number. When the form data names a
        /// positive BinEnclosureNumberField, that attribute number replaces the one the address
        /// resolved. Nothing is written when the form data or the address is missing.
        /// </summary>
        public static void ChangeEnclosureNo(string PackageId, int aRootId, [In] string aForm, int aInstance, int aEnclNo)
        {
            TDelfFormData formData = TDelfPackageData.GetInstance(aRootId).GetFormData(aForm);
            if (formData != null)
            {
                IDelfAddress address = TDelfAddressFactory.New(PackageId, aRootId, aForm, aInstance, "", "", "", -1, "", "Enclosure", false);
                if (address != null)
                {
                    if (formData.BinEnclosureNumberField > 0)
                    {
                        address.BinPath.Attribute = formData.BinEnclosureNumberField;
                        TDelfAttributes.SetIntAttribute(address, aEnclNo);
                    }
                    else
                    {
                        TDelfAttributes.SetIntAttribute(address, aEnclNo);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the metadata nodes under BinPath and calls itself on class and item start and end
        /// nodes. For an attribute definition with a PossibleForms attribute, it parses that list
        /// and compares each entry, minus its first character, with search.ChildForm. A match only
        /// counts once HitIndex has reached aStupidHitIndex: with a target of 1, the first match
        /// moves HitIndex from 0 to 1 and the second one sets Found. It returns search.Found, so
        /// every level reports the shared outcome.
        /// </summary>
        private static bool FindConnectionField([In] ref int ValueAttr, [In] ref int PossibleFormsAttr, [In] ref ConnectionSearch search, TBinPathObj BinPath, ref int HitIndex)
        {
            int num3;
            int num4;
            TBinMsgArgObj obj2 = new TBinMsgArgObj();
            try
            {
                obj2.BinPath = BinPath;
                if (TDelfInterface.GetInstance().GetMetaData(obj2))
                {
                    for (int i = 0; (i < obj2.BinDataList.Count) && !search.Found; i++)
                    {
                        IDelfAddress address2;
                        IDelfAddress address3;
                        Borland.Vcl.TStringList list2;
                        string str;
                        string str2;
                        switch (obj2.BinDataList.get_Items(i).Meta.MetaTag)
                        {
                            case TMetaTag.mmtClassStart:
                            case TMetaTag.mmtClassEnd:
                            case TMetaTag.mmtItemStart:
                            case TMetaTag.mmtItemEnd:
                                // HitIndex and search go down by ref, so matches are counted
                                // across nested nodes in the order they are visited.
                                FindConnectionField(ref ValueAttr, ref PossibleFormsAttr, ref search, obj2.BinDataList.get_Items(i).Meta.BinPath, ref HitIndex);
                                continue;

                            case TMetaTag.mmtAttributeDef:
                                break;

                            default:
                                continue;
                        }
                        address2 = TDelfAddressFactory.New(obj2.BinDataList.get_Items(i).Meta.BinPath, true);
                        if ((address2 != null) && (address3 = address2.NewExtendWithAttribute("PossibleForms", false)) != null)
                        {
                            list2 = TEncodedParser.ParseAsStringList(TDelfAttributes.GetEncodedAttribute(address3), true, false);
                            try
                            {
                                num4 = 0;
                                num3 = list2.Count - 1;
                                if (num4 <= num3)
                                {
                                    do
                                    {
                                        str = list2.get_Strings(num4);
                                        // Entries of length 0 or 1 compare as empty; "BOrder"
                                        // becomes "Order".
                                        str2 = ((str != null) && (str.Length > 1)) ? str.Substring(1) : string.Empty;
                                        // A null ChildForm counts as empty, so it matches only
                                        // entries one character long or shorter.
                                        if (str2 == (search.ChildForm ?? string.Empty))
                                        {
                                            if (HitIndex < search.aStupidHitIndex)
                                            {
                                                HitIndex = HitIndex + 1;
                                            }
                                            else
                                            {
                                                search.Found = true;
                                                PossibleFormsAttr = address3.BinPath.Attribute;
                                                ValueAttr = address2.NewExtendWithAttribute("value", true).BinPath.Attribute;
                                                // Leaves the entry loop; the outer for loop then
                                                // ends through its Found test.
                                                break;
                                            }
                                        }
                                    }
                                    while (num4++ != num3);
                                }
                            }
                            finally
                            {
                                object obj3 = list2;
                                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj3);
                                list2 = obj3 as Borland.Vcl.TStringList;
                            }
                        }
                    }
                }
            }
            finally
            {
                obj2.Free();
            }
            return search.Found;
        }

        /// <summary>
        /// Visits every attribute definition that has both a "bilnr" and a "value" attribute and
        /// takes aEnclNo out of that value. A value that is exactly that number has its lock
        /// cleared with SetLock(false) instead of being rewritten. Otherwise the list is parsed,
        /// the number deleted, and the list written back only when it got shorter: with 5, "[3,5]"
        /// becomes a list holding 3 and "[3,7]" is left alone.
        /// </summary>
        private static void RemoveEnclosureFromFields([In] ref EnclosureRemoval removal, TBinPathObj BinPath)
        {
            TBinMsgArgObj obj2 = new TBinMsgArgObj();
            try
            {
                obj2.BinPath = BinPath;
                if (TDelfInterface.GetInstance().GetMetaData(obj2))
                {
                    int num;
                    TDelfInstanceList list;
                    int num2;
                    // Computed once and compared with the whole value after its brackets are
                    // stripped.
                    string text = Borland.Vcl.Units.SysUtils.IntToStr(removal.aEnclNo);
                    for (num = 0; num < obj2.BinDataList.Count; num++)
                    {
                        TBinPathObj obj3;
                        TBinPathObj obj4;
                        string encodedAttribute;
                        string str2;
                        string str3;
                        object obj5;
                        object obj6;
                        switch (obj2.BinDataList.get_Items(num).Meta.MetaTag)
                        {
                            case TMetaTag.mmtClassStart:
                            case TMetaTag.mmtClassEnd:
                            case TMetaTag.mmtItemStart:
                            case TMetaTag.mmtItemEnd:
                                RemoveEnclosureFromFields(ref removal, obj2.BinDataList.get_Items(num).Meta.BinPath);
                                continue;

                            case TMetaTag.mmtAttributeDef:
                                break;

                            default:
                                continue;
                        }
                        // Both NewExtendWithAttribute calls hand out path objects that are freed
                        // at the end of this iteration.
                        if (obj2.BinDataList.get_Items(num).Meta.BinPath.NewExtendWithAttribute("bilnr", out obj3))
                        {
                            obj4 = null;
                            if (obj2.BinDataList.get_Items(num).Meta.BinPath.NewExtendWithAttribute("value", out obj4))
                            {
                                encodedAttribute = TDelfAttributes.GetEncodedAttribute(TDelfAddressFactory.New(obj4, true));
                                str2 = TEncodedParser.RemoveListSyntax(encodedAttribute);
                                // An empty value holds no enclosure to remove.
                                if (!string.IsNullOrEmpty(str2))
                                {
                                    if (str2 == text)
                                    {
                                        TDelfAttributes.SetLock(TDelfAddressFactory.New(obj4, true), false);
                                    }
                                    else
                                    {
                                        list = new TDelfInstanceList();
                                        try
                                        {
                                            TEncodedParser.MakeEnclosureList(str2, list, true);
                                            num2 = list.Count;
                                            list.Delete(removal.aEnclNo);
                                            // Count comparison avoids rewriting fields that never
                                            // held the number.
                                            if (list.Count < num2)
                                            {
                                                str3 = "[" + TEncodedParser.MakeListEnclosureStr(list) + "]";
                                                TDelfAttributes.SetEncodedAttribute(TDelfAddressFactory.New(obj4, true), str3);
                                            }
                                        }
                                        finally
                                        {
                                            list.Free();
                                        }
                                    }
                                }
                            }
                            obj5 = obj4;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj5);
                            obj4 = obj5 as TBinPathObj;
                        }
                        // obj3 is freed after each attribute definition whatever the "bilnr" test
                        // returned.
                        obj6 = obj3;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj6);
                        obj3 = obj6 as TBinPathObj;
                    }
                }
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// Same walk as FindConnectionField, but it calls itself only on item start and end nodes,
        /// not on class nodes. For each field with PossibleForms, every value entry is added to
        /// aEncList unless its integer equals filter.myEncl. An entry that is not a number converts
        /// to -1 and is still added unless myEncl is -1. The same entry from several fields is
        /// added each time.
        /// </summary>
        private static void CollectChildEnclosures([In] ref Borland.Vcl.TStringList aEncList, [In] ref ChildEnclosureFilter filter, TBinPathObj BinPath)
        {
            TBinMsgArgObj obj2 = new TBinMsgArgObj();
            try
            {
                obj2.BinPath = BinPath;
                if (TDelfInterface.GetInstance().GetMetaData(obj2))
                {
                    for (int i = 0; i < obj2.BinDataList.Count; i++)
                    {
                        int num;
                        int num2;
                        IDelfAddress address;
                        IDelfAddress address2;
                        IDelfAddress address3;
                        Borland.Vcl.TStringList list;
                        switch (obj2.BinDataList.get_Items(i).Meta.MetaTag)
                        {
                            case TMetaTag.mmtItemStart:
                            case TMetaTag.mmtItemEnd:
                                CollectChildEnclosures(ref aEncList, ref filter, obj2.BinDataList.get_Items(i).Meta.BinPath);
                                continue;

                            case TMetaTag.mmtAttributeDef:
                                break;

                            default:
                                continue;
                        }
                        address = TDelfAddressFactory.New(obj2.BinDataList.get_Items(i).Meta.BinPath, true);
                        if ((address != null) && (address2 = address.NewExtendWithAttribute("PossibleForms", false)) != null)
                        {
                            // The entries come from the field's value attribute, not from
                            // PossibleForms.
                            address3 = address.NewExtendWithAttribute("value", true);
                            list = TEncodedParser.ParseAsStringList(TDelfAttributes.GetEncodedAttribute(address3), true, false);
                            try
                            {
                                int num3 = 0;
                                num2 = list.Count - 1;
                                num = num3;
                                if (num <= num2)
                                {
                                    int num4;
                                    do
                                    {
                                        num4 = Borland.Vcl.Units.SysUtils.StrToIntDef(list.get_Strings(num), -1);
                                        if (num4 != filter.myEncl)
                                        {
                                            aEncList.Add(list.get_Strings(num));
                                        }
                                    }
                                    while (num++ != num2);
                                }
                            }
                            finally
                            {
                                object obj4 = list;
                                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj4);
                                list = obj4 as Borland.Vcl.TStringList;
                            }
                        }
                    }
                }
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// Walks item start and end nodes like CollectChildEnclosures and adds the "value" address
        /// of each field that has a PossibleForms attribute.
        /// </summary>
        private static void CollectConnectedFields([In] ref Borland.Vcl.TInterfaceList DelfAddressList, TBinPathObj BinPath)
        {
            TBinMsgArgObj obj2 = new TBinMsgArgObj();
            try
            {
                obj2.BinPath = BinPath;
                if (TDelfInterface.GetInstance().GetMetaData(obj2))
                {
                    for (int i = 0; i < obj2.BinDataList.Count; i++)
                    {
                        IDelfAddress address;
                        IDelfAddress address2;
                        IDelfAddress address3;
                        switch (obj2.BinDataList.get_Items(i).Meta.MetaTag)
                        {
                            case TMetaTag.mmtItemStart:
                            case TMetaTag.mmtItemEnd:
                                CollectConnectedFields(ref DelfAddressList, obj2.BinDataList.get_Items(i).Meta.BinPath);
                                continue;

                            case TMetaTag.mmtAttributeDef:
                                break;

                            default:
                                continue;
                        }
                        address = TDelfAddressFactory.New(obj2.BinDataList.get_Items(i).Meta.BinPath, true);
                        if ((address != null) && (address3 = address.NewExtendWithAttribute("PossibleForms", false)) != null)
                        {
                            address2 = address.NewExtendWithAttribute("value", true);
                            DelfAddressList.Add(address2);
                        }
                    }
                }
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// Walks item start and end nodes and adds one TFieldConnection per field that has a
        /// PossibleForms attribute, creating connections.Result on the first find.
        /// </summary>
        private static void CollectFieldConnections([In] ref FieldConnectionResult connections, TBinPathObj BinPath)
        {
            TBinMsgArgObj obj2 = new TBinMsgArgObj();
            try
            {
                obj2.BinPath = BinPath;
                if (TDelfInterface.GetInstance().GetMetaData(obj2))
                {
                    for (int i = 0; i < obj2.BinDataList.Count; i++)
                    {
                        TFieldConnection connection;
                        IDelfAddress address;
                        IDelfAddress address2;
                        IDelfAddress address3;
                        switch (obj2.BinDataList.get_Items(i).Meta.MetaTag)
                        {
                            case TMetaTag.mmtItemStart:
                            case TMetaTag.mmtItemEnd:
                                CollectFieldConnections(ref connections, obj2.BinDataList.get_Items(i).Meta.BinPath);
                                continue;

                            case TMetaTag.mmtAttributeDef:
                                break;

                            default:
                                continue;
                        }
                        address = TDelfAddressFactory.New(obj2.BinDataList.get_Items(i).Meta.BinPath, true);
                        if ((address != null) && (address3 = address.NewExtendWithAttribute("PossibleForms", false)) != null)
                        {
                            address2 = address.NewExtendWithAttribute("value", true);
                            if (connections.Result == null)
                            {
                                connections.Result = new Borland.Vcl.TObjectList();
                            }
                            connection = new TFieldConnection();
                            // The attribute numbers saved here let GetChildForms and
                            // SetFieldConnections point the form's root address at these fields
                            // again.
                            connection.ValueAttribute = address2.BinPath.Attribute;
                            connection.AcceptedFormsAttributes = address3.BinPath.Attribute;
                            // The all-types text of the value attribute; SetFieldConnections
                            // writes this same text back with SetAllTypesAttribute.
                            connection.ConnectedForms = TDelfAttributes.GetAllTypesAttribute(address2, true);
                            connections.Result.Add(connection);
                        }
                    }
                }
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// Empty constructor; every other member is static, so no instance state exists.
        /// </summary>
        public TDelfConnections()
        {
        }
    }
}
