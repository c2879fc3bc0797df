/*
 * Base class that splits Unity's Awake into GetCompontents then Init, and Start into
 * GetCompontentsLater then InitLater. LAwake and LStart are called by GameEntryBase, not by Unity.
 * An override of Awake or Start that skips base loses these hooks.
 */
using UnityEngine;

public class LBehaviour : MonoBehaviour
{
	#region 用于真正实现的四个方法
	public virtual void Awake()
    {
        GetCompontents();
        Init();
    }

    public virtual void Start()
    {
        GetCompontentsLater();
        InitLater();
    }
	#endregion
	#region 隔离Awake的函数

	public virtual void LAwake()
	{

	}

	public virtual void LStart()
	{

	}

	public virtual void GetCompontents()
	{

	}

	public virtual void Init()
	{

	}

	public virtual void GetCompontentsLater()
	{

	}

	public virtual void InitLater()
	{

	}
	#endregion
}
