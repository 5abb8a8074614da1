/*
 * Checks that metadata sorts by file identifier and that a binary search matches on that
 * identifier whatever the second guid is.
 */
using System;
using System.Collections.Generic;
using ExternalDocumentUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ExternalDocumentTests
    {
        [Fact]
        public void MetadataIsOrderedAndFoundByTheFileIdAlone()
        {
            Guid A = new Guid("00000000-0000-0000-0000-000000000001");
            Guid B = new Guid("00000000-0000-0000-0000-000000000002");
            List<TExternalDocumentMetadata> List = new List<TExternalDocumentMetadata>
            {
                new TExternalDocumentMetadata(B, Guid.NewGuid()),
                new TExternalDocumentMetadata(A, Guid.NewGuid())
            };

            List.Sort();

            Assert.Equal(A, List[0].FileUniqueIdGuid);
            // The probe for B carries a fresh second guid yet lands on index 1, because comparison
            // looks at the file id alone.
            Assert.Equal(1, List.BinarySearch(new TExternalDocumentMetadata(B, Guid.NewGuid())));
        }
    }
}
