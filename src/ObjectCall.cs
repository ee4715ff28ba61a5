/// <summary>
/// What MixerDrag does once mixing is done: bring nextItem in, or send MethodName to reciverObject.
/// </summary>
public enum ObjectCall
{
    ItemCall,
    MethodCall
}
