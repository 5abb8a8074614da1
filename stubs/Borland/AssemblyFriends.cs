// Delphi.NET linked the VCL units into the application assembly, so the units override the VCL's protected internal members; the stand-in lets AuditApp do the same.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AuditApp")]
