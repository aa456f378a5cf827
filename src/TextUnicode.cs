using UnityEngine.UI;

/// <summary>
/// A Text that shows a unicode symbol, such as a checkmark; themed by Themer.
/// </summary>
public class TextUnicode : Text
{

}
