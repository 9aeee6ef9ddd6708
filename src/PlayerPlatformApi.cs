/// <summary>
/// Twelve platform API operations numbered explicitly 0 to 11, so each value stays fixed if members
/// are reordered.
/// </summary>
public enum PlayerPlatformApi {
    Login = 0,
    Register = 1,
    RegisterSMS = 2,
    Certification = 3,
    CertificationSMS = 4,
    ResetPassword = 5,
    ForgetPasswordSendVerify = 6,
    ForgetPasswordCheckVerify = 7,
    GetPaymentMethods = 8,
    GetPaymentProducts = 9,
    SendToPayment = 10,
    SendToTreasure = 11,
}
