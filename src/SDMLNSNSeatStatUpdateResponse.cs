/*
 * Carries seat status updates for a named game as a list of LNSNSeatInfo plus an error code.
 * GetSeats and GetList both return the same data list as a non-generic IList, so changes made
 * through either one show in getData.
 */
using System;
using System.Collections.Generic;


/// <summary>

/// Actual Response implementation of SDMLNSNSeatStatUpdate extends <see cref="SBasic_DM"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SDMLNSNSeatStatUpdateResponse : IErrorCode, IGetList
{

    private string gameName;         //遊戲名稱

    private List<LNSNSeatInfo> data;         //機台資訊

    private int errorCode;         //錯誤碼

    public SDMLNSNSeatStatUpdateResponse()
    {

    }

    public List<LNSNSeatInfo> getData() {
        return data;
    }

    /// <summary>
    /// Keeps the caller's list instance, which both IList accessors then expose.
    /// </summary>
    public void setData(List<LNSNSeatInfo> data) {
        this.data = data;
    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public string getGameName() {
        return gameName;
    }

    public void setGameName(string gameName) {
        this.gameName = gameName;
    }

    public System.Collections.IList GetSeats()
    {
        return data;
    }

    public System.Collections.IList GetList()
    {
        return data;
    }
}
