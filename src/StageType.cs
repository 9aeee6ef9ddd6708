/// <summary>
/// Stages start at STAGE_PREDOWNLOAD = 0 and count up implicitly to STAGE_CREATE_PLAYER = 4. Each
/// stage carries a stage-name string.
/// </summary>
public enum StageType {

    [StringValue("PreDownloadStage")]
    STAGE_PREDOWNLOAD = 0,

    [StringValue("InitStage")]
    STAGE_INIT,

    [StringValue("LoginStage")]
    STAGE_LOGIN,

    [StringValue("MainStage")]
    STAGE_MAIN,

    [StringValue("CreatePlayerStage")]
    STAGE_CREATE_PLAYER,
}
