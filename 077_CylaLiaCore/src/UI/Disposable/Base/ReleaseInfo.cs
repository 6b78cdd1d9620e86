/*
 * Plain record that pairs an identifier and a DisposableType with a released flag; the
 * parameterless constructor leaves Id null, Type at its default value and IsReleased false.
 */
namespace CylaLia.Core.UI.Disposable.Base
{
    using System;

    public class ReleaseInfo
    {
        public string Id { get; set; }
        public DisposableType Type { get; set; }
        public bool IsReleased { get; set; }

        public ReleaseInfo()
        {
        }

        public ReleaseInfo(string id, DisposableType type, bool isReleased)
        {
            Id = id;
            Type = type;
            IsReleased = isReleased;
        }
    }
}
