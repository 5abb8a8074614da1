// The tests reach the condition language (CompilerExpressionEvaluator is internal).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cyvevia.Engines.ReportCompiler.Tests")]
