namespace Retread.Mobile.Api.Models
{
    /// <summary>An work order signature.</summary>
    [Table(nameof(WorkOrderSignature))]
    public class WorkOrderSignature
    {
        #region Properties

        /// <summary>Gets or sets the identifier of the work order.</summary>
        /// <value>The identifier of the work order.</value>

        [Column("WorkOrderId")]
        public long WorkOrderId { get; set; }

        /// <summary>Gets or sets the name of the customer.</summary>
        /// <value>The name of the customer.</value>
        [Column("CustomerName")]
        public string? CustomerName { get; set; }

        /// <summary>Gets or sets the customer signature.</summary>
        /// <value>The customer signature.</value>
        [Column("CustomerSignature")]
        public byte[]? CustomerSignature { get; set; }

        /// <summary>Gets or sets the name of the collector.</summary>
        /// <value>The name of the collector.</value>
        [Column("CollectorName")]
        public string? CollectorName { get; set; }

        /// <summary>Gets or sets the collector signature.</summary>
        /// <value>The collector signature.</value>
        [Column("CollectorSignature")]
        public byte[]? CollectorSignature { get; set; }

        #endregion Properties
    }
}
