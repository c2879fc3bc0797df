/// <summary>
/// Shared enums for edge position, game mode, XML source, control-pad key, video reward type and
/// return result.
/// </summary>
public enum EdgeCheck
{
    Right,
    Left,
    Center,
}

public enum ModeType
{
    Racing,
    Prop,
    Survival,
}

/// <summary>
/// XmlPathType枚举量表示xml文件的所在路径：
/// Content表示xml文本中的内容，Local表示保存到本地的xml文件
/// </summary>
public enum XmlPathType
{
	Content,
	Local,
	/// <summary>
	/// Resources makes XmlExtend load the text of a TextAsset from the Xml folder under Resources.
	/// </summary>
	Resources
}

/// <summary>
/// PressType表示对控制框按键的状态
/// 即UP，left、right、accerlerate分别代表控制框的上下左右四个键
/// </summary>
public enum PressType
{
    Up,
    Left,
    Right,
    Accelerate
}

public enum VedioType
{
    Coin,
    Replay,
    ResultDouble,
}

public enum ReturnType
{
    Null,
    UnLock,
}
