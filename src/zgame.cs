/*
 * Gives a static flag, true when the system language is Chinese.
 */
using UnityEngine;

public class zgame {
	public static bool is_chinese{
		get{ return Application.systemLanguage == SystemLanguage.Chinese; }
	}
}
