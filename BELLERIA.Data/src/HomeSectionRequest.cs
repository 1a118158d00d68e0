/*
 * Request for the full contents of one home module, identified by module id, with an optional
 * container id, date and plant id.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/home/module/viewall")]
	public class HomeSectionRequest : FdRequest
	{
		public string ModuleId { get; set; }
        public string RequestedDate { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// Settable only within this assembly, so outside callers supply it through the
        /// constructor.
        /// </summary>
        public string ModuleContainerId { get; internal set; }

		public HomeSectionRequest(string moduleId = null, string moduleContainerId = null, string requestedDate = null, string plantId = null)
		{
			ModuleId = moduleId;
            ModuleContainerId = moduleContainerId;
            RequestedDate = requestedDate;
            PlantId = plantId;
		}

        /// <summary>
        /// Only ModuleId is validated before the endpoint is returned unchanged; the container id,
        /// date and plant id may stay empty.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(ModuleId, "ModuleId");
            return endpointUri;
        }
    }
}
