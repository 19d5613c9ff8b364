/*
 * Holds static text for a multi-line message and for level labels, including a "Locked" label;
 * other scripts can read them through the class name without an instance. Changing a value changes
 * it for every reader at once.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class newroot : MonoBehaviour
{
	public static string theString = "n»¯j#ÁH#¼U#oM#j»nj \n jo¨#k¹ÀH¼i#¾±µe#o¿{#¾M#Áj»p#¾M#kÃ±Q#RHj¼]¼¶ \n ¸¨#ÁoÃ¬¼±]#½pH»nj#¾M#I¿ºA#·kÃwn#pH#IÀ#ZoM#¸TiIw#IM \n .k{#kÀH¼i#½jITwoÎ#¼U#ÁHoM#ÂÄIÀ#¾TvM#tIPw#¾M";
	public static string theStringLocked = "Locked";
	public static string theStringNameA = "Level A";
	public static string theStringNameB = "qLw#·¯Hj";
	public static string theStringNameC = "ÁnHkÄIQ";
	public static string theStringNameD = "cL{";
	public static string theStringNameE = "¸ÃzUA#nH¼Äj";
	public static string theStringNameF = "f";

	public newroot()
	{
	}

	public virtual void Main()
	{
	}
} // class newroot
