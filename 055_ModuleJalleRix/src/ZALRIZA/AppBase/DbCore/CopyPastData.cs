/*
 * Pastes copied AModel items, pulled through MMF when the object is built, into the frame's data
 * view. Past decides the overwrite mode from a message box or an argument. It then sorts each copy
 * into an update list or an add list, depending on whether an existing item matches it. CreateAll
 * must follow Past. It optionally removes the matched existing items, then walks each copy's child
 * tree to relink parents, foreign keys and IDs, and creates all copies through the frame's CRUD.
 */
using SQLiteNetExtensions.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture;

namespace ZALRIZA.AppBase.DbCore
{
    public class CopyPastData<T> where T : AModel
    {
        private DbDataCore DataView ;
        private FrameViewCore _frame;
        public List<T> Copys { get; set; }

        /// <summary>
        /// 数据已经存在，选择覆盖还是重新拷贝的标识，更改了名字的不会相同
        /// </summary>
        public bool IsOver { get; set; }
        /// <summary>
        /// Filled only by _pas and never cleared in this class.
        /// </summary>
        public List<T> CopyAdds = new List<T>();
        public List<T> CopyUpdates = new List<T>();
        /// <summary>
        /// Pairs each matched existing item, as a RollbackItem, with the second element of its
        /// buffer; removeupdate uses only the first.
        /// </summary>
        public List<(RollbackItem, T)> DbUpdatedItems = new List<(RollbackItem, T)>();

        public CopyPastData(FrameViewCore frame)
        {
            _frame =  frame;
            DataView = frame.DataView;
            // Pulled once here; if the list is empty, Past returns false and nothing is
            // classified.
            Copys = MMF.PullEnumerable<T>().ToList();
        }

        private ZALRIZA.AppBase.Common.Cache.DbCache Cache
        {
            get
            {
                return DataView.dbCache;
            }
        }
   
        /// <summary>
        /// Past 的时候会判断是否存在
        /// </summary>
        public bool Past(Func<T, T, bool> predicate,bool useMsgBox=false,bool ove = false)
        {
            bool calcel = false;
            if (Copys.Count ==0)
            {
                return false;
            }

            if (useMsgBox)
            {
                // calcel is read right after this call, so a paste stops only when the cancel
                // choice is made before the call returns.
                Messagebox.MessageYesNoCancelAction("如何处理相同编号的数据？点是覆盖，否新建", () =>
                {
                    this.IsOver = true;
                }, () =>
                {
                    IsOver = false;
                }, () =>
                {
                    calcel = true;
                });
            }
            else
            {
                // Used only when no message box is shown.
                IsOver =ove;
            }
            if (calcel)
            {
                return false;
            }
            _pas(predicate);
            return true;
        }


        private void  _pas(Func<T, T, bool> predicate)
        {
            foreach (var item in Copys)
            {
                // The predicate gets the existing item first and the copy second; any match makes
                // the copy an update.
                if (DataView.TryBufferToIItemViewModel<T>(m => predicate(m, item), out var buffer))
                {
                    CopyUpdates.Add(item);
                    var ritem = (buffer.Item1 as RollbackItem, buffer.Item2);
                    DbUpdatedItems.Add(ritem);
                }
                else
                {
                    CopyAdds.Add(item);
                }
            }
        }
         

        public void removeupdate()
        {
            foreach (var item in DbUpdatedItems.Select(m=>m.Item1))
            {
                _frame.CRUD.Remove(item,false,false);
            }
        }
   

        /// <summary>
        /// Relies on IsOver and DbUpdatedItems having been set by Past; when IsOver is true,
        /// matched existing items are removed first so the copies replace them.
        /// </summary>
        public void CreateAll(AModel parent = null)
        {
            if (IsOver)
            {
                removeupdate();
            }
            // Runs first so child parent properties are set before IDs and keys are rewritten.
            RestoreManyToOneFromJson(Copys);
            // Shared by reference across all copies, so HeapUpID can continue from the last ID it
            // produced.
            string newid =null;
          
            foreach (var item in Copys)
            {
              
                Cache.TraverseChildrenNotCache<AModel>(item,(obj,p)=>
                {
                    var aModel = obj;

                    // A null p marks a root copy; with no parent and overwrite on, the root keeps
                    // its ID so it takes the place of the removed item.
                    if (p == null)
                    {
                        if (parent == null)
                        {
                            if (!IsOver)
                            {
                                updateID(aModel,ref newid);
                            }
                           
                        }
                        else
                        {
                            updateID(aModel, ref newid);
                        }
                    }
                    else
                    {
                        var pros = obj.GetType().GetRuntimeProperties();
                        var pro = pros.FirstOrDefault(m => m.GetAttribute<ForeignKeyAttribute>()?.ForeignType == p.GetType());
                        var value = pros.FirstOrDefault(m => m.GetAttribute<ManyToOneAttribute>() != null);
                        value.SetValue(aModel, p);

                        // A child whose foreign key already equals p.ID keeps its own ID;
                        // otherwise it gets the new key and a fresh ID.
                        if (pro.GetValue(aModel).ToString() != p.ID)
                        {
                            pro.SetValue(aModel, p.ID);
                            aModel.ID = GenerateCode.GuidMumber;
                        }
                    }

                    var ptype = obj.GetType().GetRuntimeProperties().FirstOrDefault(m=> m.GetAttribute<ManyToOneAttribute>() !=null);
                    if(ptype!=null)
                    {
                        // For a root, p is null, so the link is set to the supplied parent when
                        // the types match.
                        if(ptype.PropertyType == p?.GetType()|| ptype.PropertyType == parent?.GetType())
                        {
                            ptype.SetValue(obj, p?? parent);
                        }
                    }


                    TrySetForeignKey(aModel);
                }, true);
            }

            // All copies go to CRUD in one Creates call after the whole traversal.
            var crems = Copys.Select(f => DataView.CreateItem(f) as RollbackItem).ToList();
            _frame.CRUD.Creates(crems);
        }

        void updateID(object obj, ref string newid)
        {
            var aModel = obj as AModel;
            // A non-default MMMSA result takes the HeapUpID sequence; otherwise a GuidMumber ID is
            // used.
            if (CommonUnit.GetRowMMMSA(aModel.ID) != default(MMMSA))
            {
                ModelIdFactor.HeapUpID(obj.GetType(), ref newid);
                aModel.ID = newid;
            }
            else
            {
                aModel.ID = GenerateCode.GuidMumber;
            }
        }

        /// <summary>
        /// 将ForeignKey特性值设置为主键的值
        /// </summary>
        /// <param name="model"></param>
        private static void TrySetForeignKey(AModel model)
        {
            // For each ManyToOne property with a value, the ForeignKey property whose ForeignType
            // is the parent's type takes the parent's ID; a null parent is written back and the
            // key is left unchanged.
            var pros = model.GetType().GetRuntimeProperties();
            foreach (var item in pros)
            {
                if (item.GetAttribute<ManyToOneAttribute>() != null)
                {
                    var parent = item.GetValue(model) as AModel;
                    if (parent != null)
                    {
                        var pro = pros.FirstOrDefault(m => m.GetAttribute<ForeignKeyAttribute>()?.ForeignType == parent.GetType());
                        pro.SetValue(model, parent.ID);
                    }
                    item.SetValue(model, parent);
                }

            }
        }

        /// <summary>
        /// 由于之前数据源没有赋值关系Json导致一些类型不知者null的错误
        /// 这里用类型反射设置下
        /// </summary>
        /// <param name="items"></param>
        private void RestoreManyToOneFromJson(List<T> items)
        {
            // Only the first ManyToOne property is checked, and it is set only when its type
            // equals the parent's runtime type, so roots (p null) are left as they are.
            foreach (var item in items)
            {
                Cache.TraverseChildrenNotCache<AModel>(item, (obj, p) =>
                {
                    var ptype = obj.GetType().GetRuntimeProperties().FirstOrDefault(m => m.GetAttribute<ManyToOneAttribute>() != null);
                    if (ptype != null)
                    {
                        if (ptype.PropertyType == p?.GetType())
                        {
                            ptype.SetValue(obj, p);
                        }
                    }
                }, true);
            }
        }
    }
}
