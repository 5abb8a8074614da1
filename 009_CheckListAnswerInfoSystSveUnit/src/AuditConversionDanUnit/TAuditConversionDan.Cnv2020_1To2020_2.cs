/*
 * Adds two checklist form items beneath an existing navigation-tree item, found by its GUID in the
 * application's audit storage, as one conversion step for this audit type.
 */
namespace AuditConversionDanUnit {

	[Borland.Delphi.TUnitNameAttribute("AuditConversionDanUnit")]
	public partial class TAuditConversionDan: AuditConversionUnit.TAuditConversion {

		/// <summary>
		/// The storage cast throws if AppStorageUnit is not a TAuditStorageUnit. If the GUID lookup
		/// yields null, the first AddModel call throws a NullReferenceException.
		/// </summary>
		internal void Cnv2020_1_TO_2020_2() {
			MvNavigationTreeUnit.TItemMd parentItem;
			AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", auditStorage);
			// Each item is typed by the generic checklist model's class name and passed through
			// SetAmountOfDocumentation with fs.bpg before being added. This first item uses level
			// amFull_Acc.
			parentItem.AddModel((MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.Metaclass.Instance), "covid19revcost", "Covid 19 Kompensation faste omkostninger", 0, "{1FA8161B-E751-4086-98DD-A1BF9D6E9C0F}", false, false, MvNavigationTreeUnit.TItemType.itItem, true, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc), true);
			// Built like the previous item, with its own key, caption, GUID and the amFull_Min
			// level. It is added after the first item.
			parentItem.AddModel((MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.Metaclass.Instance), "covid19bigevents", "Covid 19 Kompensation større arrangementer", 0, "{9BB80939-2A61-408D-A008-663681C819FA}", false, false, MvNavigationTreeUnit.TItemType.itItem, true, MvNavigationTreeUnit.TVisible.vsAlways), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min), true);
		}
	}
}
