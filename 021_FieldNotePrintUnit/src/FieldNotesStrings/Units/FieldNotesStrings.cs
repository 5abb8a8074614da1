namespace FieldNotesStrings.Units
{
  /// <summary>The field note units' resource strings; their texts are not in the tree (a string reads as its key).</summary>
  public static class FieldNotesStrings
  {
  }
}
