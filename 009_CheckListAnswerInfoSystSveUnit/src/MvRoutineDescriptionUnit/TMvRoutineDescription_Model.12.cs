/*
 * Gives TMvRoutineDescription_Model a nested class lc, derived from the base model's ld class.
 * Each lc instance stores this model's type handle and sets FClassParent to
 * TMvRoutineDescriptionModel.ld.bxq. It returns the fixed form id "Routine" and creates models
 * from either a navigation-tree form item or an XML element with a file version.
 */
namespace MvRoutineDescriptionUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using MvModelUnit;
    
    [TUnitName("MvRoutineDescriptionUnit")]
    public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class lc : TMvRoutineDescriptionModel.ld
        {
            
            public lc()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.ld.bxq;
            }
            
            static lc()
            {
                bxp = new lc();
                // Runs TMvRoutineDescription_Model's static constructor, if it has not run
                // already, once bxp has been set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }
            
            public override string HardCodedFormId()
            {
                return "Routine";
            }
            
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TMvRoutineDescription_Model(ItemMd);
            }
            
            /// <summary>
            /// If the caller omits a, it takes the default value of TMd.__n61fe8b8c67aa6043a72eb7fa
            /// before reaching the constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
            }
        }
    }
}
