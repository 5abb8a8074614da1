/*
 * Adds a material row by rebuilding the grid's data source. Create copies the current rows, has
 * the base class create the new item, then clears the source and re-adds the old rows followed by
 * the new one. NewRow only defers to the base class.
 */
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Reactive;
using System.Reactive.Linq;
using System.Data.Common;

//项目库命名空间
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;

//框架命名空间
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.EditForm;
using Microsoft.Win32;

using AutoMapper;
using Unity;
using ZmKit = ZALRIZA.BasicDevelopmentKit.JsonHelp;




namespace Module.JalleRix.Components.Material
{
    /// <summary>
    /// 材料非规格综合信息增删改
    /// </summary>
    public class MaterialCRUD : GridCRUD
    {

        MaterialFrameGrid FrameGrid => Frame as MaterialFrameGrid;

        public override void Create(object value = null)
        {
            // The rows are copied into a new list before _Create runs and before the Clear below,
            // so they survive the Clear.
            var OldValue = FrameGrid.DataSource.ToList();
            var r = _Create(value);
            var NewValue = OldValue.Concat(new object[] { r }).ToList();
            // Re-adding after Clear puts the new row last. The cast expects the SourceGridView
            // that MaterialFrameGrid's DataSource creates.
            Frame.DataSource.Clear();
            foreach (var item in NewValue)
            {
                (Frame.DataSource as SourceGridView).Add(item);
            }
        }

        protected override RollbackItem NewRow()
        {
            return base.NewRow();
        }
    }

}
