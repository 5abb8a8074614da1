/*
 * Defines the metaclass for TMvRoutineDescription_Model, which records the model's type handle and
 * parent metaclass, returns the fixed form id "Routine", and builds a model from either a form
 * item description or an XML element plus a file version.
 */
namespace MvRoutineDescriptionUnit;

using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using MvNavigationTreeUnit;
using MvModelUnit;

[TUnitName("MvRoutineDescriptionUnit")]
public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaClass : TMvRoutineDescriptionModel.ji
    {
        protected internal static MetaClass Instance;
        
        
        static MetaClass()
        {
            // Instance is set before the model's static initialization is forced, so it is already
            // available while that initialization runs.
            Instance = new TMvRoutineDescription_Model.MetaClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
        }
        
        public MetaClass()
        {
            this.FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
            this.FClassParent = TMvRoutineDescriptionModel.ji.brm;
        }
        
        public override System.String HardCodedFormId()
        {
            return "Routine";
        }
        
        public override System.Object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
        {
            return new TMvRoutineDescription_Model(ItemMd);
        }
        
        /// <summary>
        /// Omitting the third argument passes its type's default value to the constructor.
        /// </summary>
        public override System.Object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa a)
        {
            return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
        }
    }
}
