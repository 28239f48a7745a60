/*
 * Write-once identifier for a model, made of an account id, a model urn and a project id. Each
 * setter routes through SetOrThrow, which allows a property to be set only while its field is
 * still null.
 */
using System;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Shared.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class PermanentId
    {
        public static readonly PermanentId Empty = new PermanentId(string.Empty, string.Empty, string.Empty);

        private string _accountId;

        private string _modelUrn;

        private string _projectId;

        /// <summary>
        /// Leaves all three fields null, so each property can be set once afterwards.
        /// </summary>
        internal PermanentId() { }

        public PermanentId(string accountId, string modelUrn, string projectId)
        {
            AccountId = accountId;
            ModelUrn = modelUrn;
            ProjectId = projectId;
        }

        public string AccountId
        {
            get => _accountId;
            set => SetOrThrow(_accountId, () => _accountId = value);
        }

        public string ModelUrn
        {
            get => _modelUrn;
            set => SetOrThrow(_modelUrn, () => _modelUrn = value);
        }

        public string ProjectId
        {
            get => _projectId;
            set => SetOrThrow(_projectId, () => _projectId = value);
        }

        /// <summary>
        /// The account and project ids lose their forge prefix, the model urn passes through
        /// unchanged, and the order becomes account, project, model.
        /// </summary>
        public PermanentIdTriplet ToTriplet() =>
            new PermanentIdTriplet(AccountId.StripForgePrefix(), ProjectId.StripForgePrefix(), ModelUrn);

        /// <summary>
        /// Only null counts as unset. Setting a property to null leaves it settable again, but an
        /// empty string, as used in Empty, locks it.
        /// </summary>
        private void SetOrThrow(string currentValue, Action action)
        {
            if (currentValue != null)
            {
                throw new InvalidOperationException("A PermanentId is immutable. A property cannot be changed once it has been set.");
            }

            action();
        }
    }
}
