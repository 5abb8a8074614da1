/*
 * Delegate types for storage-unit callbacks: handling exceptions while reading or writing, before
 * and after saving, and initializing write settings.
 */
using System;

namespace FileStorageUnit
{
	public delegate bool TOnHandleExceptionEvent(object aStorageUnit, Exception aException, bool aReading);

	public delegate bool TOnPreSaveEvent(object aStorageUnit, string aFileName, bool aSaveAs);

	public delegate void TOnPostSaveEvent(object aStorageUnit, string aFileName, bool aSaveAs);

	public delegate void TOnInitWriteSettingsEvent(object aStorageUnit, StorageTypes.TWriteSettings aWriteSettings);
}
