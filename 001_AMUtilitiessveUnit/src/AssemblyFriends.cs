// The units' tests reach the classes their units keep internal (061's automatic query page).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AuditApp.Tests")]
