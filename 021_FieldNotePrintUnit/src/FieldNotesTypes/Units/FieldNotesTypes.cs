/*
 * Declares an empty static class with no members or code.
 */
namespace FieldNotesTypes.Units
{
  public static class FieldNotesTypes
  {
  }
}
