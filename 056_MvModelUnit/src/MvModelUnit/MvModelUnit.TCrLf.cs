/*
 * Internal flags for carriage return, line feed and the combined pair.
 */
using System;
using Borland.Delphi;

namespace MvModelUnit
{
[System.Flags]
internal enum TCrLfSet : byte
{
	clCr = 1,
	clLf = 2,
	clCrLf = 4
}
}
