/*
 * Holds the licensing settings used by the program: the path of the license file under the
 * machine-wide common application data folder, the XML parameter block given to the licensing
 * library, and a shared static slot for the license object once it is loaded.
 */
using System;
using Infralution.Licensing;

namespace QUAVAREL.EssentialSQL.Utils
{
    public class QUAVARELUtils
    {
        internal static string _licenseFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                    + @"\AuthenticatedApp\ESQL.lic";
        /// <summary>
        /// Verbatim XML block read by the licensing library; its key and signature values must be
        /// kept exactly as they are.
        /// </summary>
        internal const string LICENSE_PARAMETERS = @"<AuthenticatedLicenseParameters>
	  <EncryptedLicenseParameters>
	    <ProductName>Essential SQL</ProductName>
	    <RSAKeyValue>
	      <Modulus>wMMuTSfp14RJKKWbwg2o0wJRA13MlGffFZVLgMD//UhuoP/p0lIyRe5o5xkWEps0m6U+z0qcNBMbxblXclMaaZjO1u0qGfEs8/DDgweySxZqPp1oUZzLFbhhJf0mEFjvHnJ3d3SemFIvZN1mBzpi4u7sV6/A/G4dXtBjDzJKx6U=</Modulus>
	      <Exponent>AQAB</Exponent>
	    </RSAKeyValue>
	    <DesignSignature>OC95tWqEWdPqx6BT8F0BbOQiv/sEwnD3dbmRiCr73EDqrYLofnq+SX43OEVrIM91j8MWQc+Y11vfPWXy5Fszu8DRgZGQ1Cg9yLndmEUcpzoNZ3D7cJpRAIH8msS2wKVHYmfbmUwMPvv6gLN8cfvrYbKn6vHOjKNGHd+Tms9jFSc=</DesignSignature>
	    <RuntimeSignature>Iqu8lJk+vUphOLmo2DHZ14vcQKVUjWi/RzwPonlcts6X1ylllp4J9qiTBSpidQ5RuO0Iuib7GSuXkZ77aH4r9cjeWVD+tNZJymTHdkQ8CueTSNbHf0Xon2U1f2UtvP8c731q1igwWPqpno/8Iux2HfA65ohWzUdAvxfBt5fvxFk=</RuntimeSignature>
	    <KeyStrength>7</KeyStrength>
	  </EncryptedLicenseParameters>
	  <AuthenticationServerURL>http://www.licensing-vendor.example/authenticate/AuthenticationService.asmx</AuthenticationServerURL>
	  <ServerRSAKeyValue>
	    <Modulus>2L+/mQVWbwG1jydUdFrAcnxVyuEHmX2b5RNQX/MSoLyDMsnkkjK3uXiRfDNMSUjyFXNHCBWRCc8AG2wmELdOTBjLZ3ost+fJqgi4upgHHvz9d0ElT+82aanGXVpF8V66r5tW81YFQtYfV+jTW2xgRldj2hzLep+GXELanD+o0WU=</Modulus>
	    <Exponent>AQAB</Exponent>
	  </ServerRSAKeyValue>
	</AuthenticatedLicenseParameters>";

        /// <summary>
        /// Static and unset here; it stays null until other code assigns a loaded license.
        /// </summary>
        internal static AuthenticatedLicense _license;
    }
}
