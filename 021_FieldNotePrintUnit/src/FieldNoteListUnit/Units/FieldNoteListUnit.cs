/*
 * An empty static class named for FieldNoteListUnit; it declares no members and holds no state.
 */
namespace FieldNoteListUnit.Units
{
  public static class FieldNoteListUnit
  {
  }
}
