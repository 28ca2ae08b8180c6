/// <summary>
/// 输入框回调
/// </summary>
public delegate int InputInfoBoxDelegate(int type, string input);
