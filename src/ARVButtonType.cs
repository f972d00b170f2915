/*==============================================================================
@file 
    ARVButtonType.cs

@brief
    The action that an ARVideoButton performs on the video when pressed.

==============================================================================*/
public enum ARVButtonType
{
    /// <summary>
    /// Program places Play, Pause and Stop in this order, left to right.
    /// </summary>
    Play,
    Pause,
    Stop
}
