/*
 * A UnityWebRequest certificate handler that accepts a server certificate only when
 * X509Chain.Build succeeds for it, and rejects it on any exception.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Networking;

public class BypassCertificate : CertificateHandler
{
    protected override bool ValidateCertificate(byte[] certificateData)
    {
        try
        {
            X509Certificate2 certificate = new X509Certificate2(certificateData);
            X509Chain chain = new X509Chain();
            return chain.Build(certificate);
        }
        catch (System.Exception)
        {
            return false;
        }
    }
}
