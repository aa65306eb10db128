// Stand-in for the Plugin.Maui.Biometric package (namespace Plugin.Maui.Biometric), which the
// package registry does not serve. It stands for the device's biometric sensor: by default a
// device that has the hardware but no enrolled fingerprint or face, so every check answers
// NotEnrolled and every authentication fails. A test sets Status (or replaces Default) to
// answer otherwise. Only the members the parts call are here.
namespace Plugin.Maui.Biometric
{
    public enum AuthenticatorStrength { Strong, Weak }

    public enum BiometricHwStatus { Success, NoHardware, Unavailable, NotEnrolled, LockedOut, Failure }

    public enum BiometricResponseStatus { Success, Failure, Canceled }

    public class AuthenticationRequest
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string NegativeText { get; set; }

        public bool AllowPasswordAuth { get; set; }
    }

    public class AuthenticationResponse
    {
        public BiometricResponseStatus Status { get; set; }

        public string ErrorMsg { get; set; }
    }

    public interface IBiometric
    {
        bool IsPlatformSupported { get; }

        Task<BiometricHwStatus> GetAuthenticationStatusAsync(AuthenticatorStrength authStrength = AuthenticatorStrength.Strong);

        Task<AuthenticationResponse> AuthenticateAsync(AuthenticationRequest request, CancellationToken token);
    }

    public class BiometricAuthenticationService : IBiometric
    {
        public static IBiometric Default { get; set; } = new BiometricAuthenticationService();

        /// <summary>Whether the device has a biometric sensor.</summary>
        public bool IsPlatformSupported { get; set; } = true;

        /// <summary>What the sensor reports; a device with nothing enrolled unless set otherwise.</summary>
        public BiometricHwStatus Status { get; set; } = BiometricHwStatus.NotEnrolled;

        public Task<BiometricHwStatus> GetAuthenticationStatusAsync(AuthenticatorStrength authStrength = AuthenticatorStrength.Strong) =>
            Task.FromResult(IsPlatformSupported ? Status : BiometricHwStatus.NoHardware);

        /// <summary>Succeeds only when the sensor is ready (Status Success) and the prompt is not cancelled.</summary>
        public Task<AuthenticationResponse> AuthenticateAsync(AuthenticationRequest request, CancellationToken token)
        {
            ArgumentNullException.ThrowIfNull(request);
            if (token.IsCancellationRequested)
                return Task.FromResult(new AuthenticationResponse { Status = BiometricResponseStatus.Canceled });
            var status = IsPlatformSupported ? Status : BiometricHwStatus.NoHardware;
            return Task.FromResult(status == BiometricHwStatus.Success
                ? new AuthenticationResponse { Status = BiometricResponseStatus.Success }
                : new AuthenticationResponse { Status = BiometricResponseStatus.Failure, ErrorMsg = status.ToString() });
        }
    }
}
