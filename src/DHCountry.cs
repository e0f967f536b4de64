/*
 * Looks up rows of the country code table by icon_name with a linear scan, returning the row's
 * unity_languge value or its index.
 */
using UnityEngine;
public class DHCountry  {

    public static string GetCountryName(string strcode)
    {
        int nCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;

        // The scan starts at row 1; a code with no match gives null here and -1 in
        // GetCountryIndex.
        for (int i = 1; i < nCount; ++i)
        {
            if (strcode == DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].icon_name)
            {
                return DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].unity_languge;
            }
        }

        return null;
    }

    public static int GetCountryIndex(string strcode)
    {
        int nCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;

        for (int i = 1; i < nCount; ++i)
        {
            if (strcode == DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].icon_name)
            {
                return i;
            }
        }
        return -1;
    }
}
