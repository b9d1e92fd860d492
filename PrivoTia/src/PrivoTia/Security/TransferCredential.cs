/*
 * Serializable carrier for a credential type tag and its payload, which is given either as XML
 * text or as raw bytes. Each public constructor fills one payload and leaves the other null. After
 * construction, only CredentialType can be changed from outside the class.
 */
using System;

namespace PrivoTia.Security
{
    [Serializable]
    public class TransferCredential
    {
        #region Constructors

        /// <summary>
        /// Leaves the type and both payloads null.
        /// </summary>
        internal TransferCredential()
        {
        }

        /// <summary>
        /// BinaryContent stays null when the payload is XML.
        /// </summary>
        public TransferCredential(string credentialType, string xmlContent)
        {
            _CredentialType = credentialType;
            _XmlContent = xmlContent;
        }

        /// <summary>
        /// XmlContent stays null when the payload is binary.
        /// </summary>
        public TransferCredential(string credentialType, byte[] binaryContent)
        {
            _CredentialType = credentialType;
            _BinaryContent = binaryContent;
        }

        #endregion

        #region Properties

        public string CredentialType
        {
            get { return _CredentialType; }
            set { _CredentialType = value; }
        }

        public string XmlContent
        {
            get { return _XmlContent; }
            private set { _XmlContent = value; }
        }

        public byte[] BinaryContent
        {
            get { return _BinaryContent; }
            private set { _BinaryContent = value; }
        }

        #endregion

        #region Instance Members

        /// <summary>
        /// The [Serializable] attribute makes these fields, not the properties, what gets
        /// serialized.
        /// </summary>
        string _CredentialType;
        string _XmlContent;
        byte[] _BinaryContent;

        #endregion
    }
}
