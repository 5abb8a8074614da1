/*
 * An empty static class named for FieldNoteUnit; it declares no members and holds no state.
 */
namespace FieldNoteUnit.Units
{
  public static class FieldNoteUnit
  {
  }
}
