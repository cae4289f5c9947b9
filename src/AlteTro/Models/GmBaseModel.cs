namespace AlteTro.Models {
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// GmBaseModel.
    /// </summary>
    public class GmBaseModel {
    }
}
