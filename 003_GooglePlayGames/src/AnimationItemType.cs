/// <summary>
/// Kinds of animation step, numbered 1 to 4; value 0 has no name.
/// </summary>
public enum AnimationItemType
{
  SOURCE_USER_CHANGE_STANCE = 1,
  CHANGE_INDICATOR = 2,
  EFFECT = 3,
  TARGET_USER_CHANGE_STANCE = 4
}
