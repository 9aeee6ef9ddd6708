using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 用於儲存 Debug 指令的資料結構
/// </summary>
[CreateAssetMenu(fileName = "CheatCommands")]
public class CheatCommands : ScriptableObject
{
    /// <summary>
    /// Universal
    /// </summary>
    public List<BaseCommand> ShareCommands;
    /// <summary>
    /// Item
    /// </summary>
    public List<ComboCommands> ItemCommands;
    /// <summary>
    /// Game
    /// </summary>
    public List<ComboCommands> GameCommands;


    /// <summary>
    /// 用於儲存 Debug 指令的資料結構
    /// </summary>
    [System.Serializable]
    public struct BaseCommand
    {
        /// <summary>
        /// //顯示與描述
        /// </summary>
        public string name;
        /// <summary>
        /// //指令原文
        /// </summary>
        public string command;
    }

    /// <summary>
    /// 用於儲存 Debug 指令的資料結構
    /// </summary>
    [System.Serializable]
    public struct ComboCommands
    {
        /// <summary>
        /// //組合使用於某種模式
        /// </summary>
        public string name;
        /// <summary>
        /// //一組 BaseCommand 指令 
        /// </summary>
        public List<BaseCommand> commands;
    }
}
