/*
 * Adds the Entity Framework mapping for work order signatures to a model builder: the work order
 * id is the key, so each work order has at most one signature row.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public static class WorkOrderSignatureEntityConfiguration
    {
        public static void ConfigureWorkOrderSignature(this ModelBuilder model)
        {
            model.Entity<WorkOrderSignature>(builder =>
            {
                builder.HasKey(x => x.WorkOrderId);

                builder.Property(x => x.WorkOrderId)
                    .IsRequired()
                    .ValueGeneratedNever();

                builder.ToTable(nameof(WorkOrderSignature));
            });
        }
    }
}
