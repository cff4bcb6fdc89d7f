using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Retread.Mobile.Mvvm.Data;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    partial class Release_53_5
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "8.0.8");

            modelBuilder.Entity("Retread.Mobile.Api.Models.AccountProfileSummary", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<long>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("AllowRPO")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CasingAgeInMonthsMax")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("MinRTD")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ProfileVersionId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RestrictedNRTReasonIds")
                        .HasColumnType("TEXT");

                    b.Property<int?>("TimesRetreadMaxLifetime")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ValidBrandIds")
                        .HasColumnType("TEXT");

                    b.Property<string>("ValidPatternIds")
                        .HasColumnType("TEXT");

                    b.Property<string>("ValidSizeIds")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("AccountProfiles", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Casing", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AppliedPCTPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AppliedPCTWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Barcode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("CasingOwnerId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("CasingOwnerLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("CasingValue")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("CollectedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comments")
                        .HasColumnType("TEXT");

                    b.Property<long?>("CurrentBillingShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CustomerReferenceNumber")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<DateTime?>("DeliveryAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryBy")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DeliveryLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceInformation")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("DispatchedAt")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DispatchedUserId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DotWeek")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DotYearId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FinalBarcode")
                        .HasColumnType("TEXT");

                    b.Property<string>("FinalTireSerialNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("FinishedGoodItemTwoOrThreePartCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("Grade")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("HasPreprintedLogoOnLabel")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ImageUpdated")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<bool>("IsInCasingTransfer")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsMountedWheel")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsNew")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsReceivedByReceiver")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsRegrooved")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRejected")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsScrappedOnSite")
                        .HasColumnType("INTEGER");

                    b.Property<long>("ItemCodeId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("LastDealerDOTId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("LastRetreadedDOTYearId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("LastRetreadedWeekNumber")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Life")
                        .HasColumnType("INTEGER");

                    b.Property<short?>("LineNumber")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LoadIndex1")
                        .HasColumnType("TEXT");

                    b.Property<string>("LoadIndex2")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("MinimumRetreadDepth")
                        .HasColumnType("TEXT");

                    b.Property<int?>("MudSnowAlpineLabeling")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("OriginalBillingShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PhotoURL")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("ProductionDate")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ProductionResult")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("ProductionTransferredAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductionTransferredBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("RFID")
                        .HasColumnType("TEXT");

                    b.Property<string>("RTDUnit")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("ReceivedAt")
                        .HasColumnType("TEXT");

                    b.Property<long?>("ReceiverUserId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("RejectCauseId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RejectComments")
                        .HasColumnType("TEXT");

                    b.Property<long?>("RejectStationId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("RejectedAt")
                        .HasColumnType("TEXT");

                    b.Property<long?>("RejectorUserId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("RemovalReasonId")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("RepairDesignationId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RequestedPCTPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RequestedPCTWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("RetreadBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreadDOT")
                        .HasColumnType("TEXT");

                    b.Property<int?>("RetreadPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Scanned")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ScrapRuleId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("ServiceAt")
                        .HasColumnType("TEXT");

                    b.Property<long?>("ServiceBy")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SpeedSymbol")
                        .HasColumnType("TEXT");

                    b.Property<long?>("StatusId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TirePatternId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TireSerialNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("TireSizeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TireTag")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("VehicleNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("WheelType")
                        .HasColumnType("INTEGER");

                    b.Property<long>("WorkOrderId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("WorkOrderNumber")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("Casing", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.CasingStatus", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Code")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsEligibleForInternalTransfer")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsEligibleForTransferNote")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<int>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("CasingStatus", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Claim", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("AverageTreadRemaining")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("CasingPrice")
                        .HasColumnType("TEXT");

                    b.Property<string>("Cause")
                        .HasColumnType("TEXT");

                    b.Property<string>("ClaimAdjustmentType")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ClaimAdjustmentTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("ClaimDate")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ClaimNumber")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ClaimStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Code")
                        .HasColumnType("INTEGER");

                    b.Property<long>("Condition")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerAccountName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerAddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerAddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerPlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerPostalCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerRegionName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<DateTime?>("DemountingDate")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("EndOfLifeTreadDepth")
                        .HasColumnType("TEXT");

                    b.Property<int?>("FailureDamageCategoryId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("FailureDamageId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("FleetDepotId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("FleetId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("InspectionDate")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsNoStoreAdjustment")
                        .HasColumnType("INTEGER");

                    b.Property<long>("JobCardId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("LastRetreadedDOTYearId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("LastRetreadedWeekNumber")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ManufacturingDealerDOTId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("MountingDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("OriginalTreadDepth")
                        .HasColumnType("TEXT");

                    b.Property<long?>("PCTBrandPatternWidthMappingId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("PercentAdjustmentDue")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("PercentTreadRemaining")
                        .HasColumnType("TEXT");

                    b.Property<int?>("PostClaimActionId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("RTD")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("RepairPrice")
                        .HasColumnType("TEXT");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SurrogateId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("TreadRemainingReading1")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("TreadRemainingReading2")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("TreadRemainingReading3")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("TreadRemainingReading4")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("ValidFrom")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("ValidTo")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .HasColumnType("BLOB");

                    b.HasKey("Id");

                    b.ToTable("Claims", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.ClaimAdjustmentType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("ClaimAdjustmentTypes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.CollectorEmailReportHistory", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Body")
                        .HasColumnType("TEXT");

                    b.Property<long?>("CollectorUserId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CustomerEmailAddress")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DeviceInformation")
                        .HasColumnType("TEXT");

                    b.Property<string>("Languagecode")
                        .HasColumnType("TEXT");

                    b.Property<string>("Recipients")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Subject")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<long>("WorkOrderId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("CollectorEmailReportHistory", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.CompanyAccountMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("CompanyId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("CompanyAccountMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.CushionGum", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<decimal?>("NominalWeightKg")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("NominalWeightLbs")
                        .HasColumnType("TEXT");

                    b.Property<string>("SAPNumberJALVIRIA")
                        .HasColumnType("TEXT");

                    b.Property<string>("SAPNumberRALLEVIA")
                        .HasColumnType("TEXT");

                    b.Property<string>("UniqueCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("CushionGums", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.DOTYear", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DisplayDOTYear")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("YearYYYY")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("DOTYears", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Damage", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("Category")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Color")
                        .HasColumnType("TEXT");

                    b.Property<int?>("DamageGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DamageLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<byte>("Level")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("Damage", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.DealerDOT", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("BSDealerNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("City")
                        .HasColumnType("TEXT");

                    b.Property<int>("CountryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DOTNumber")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("PostalCode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("DealerDOTs", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.DeliveryNote", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CasingCount")
                        .HasColumnType("INTEGER");

                    b.Property<byte?>("CasingGroup")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<string>("DealerDOT")
                        .HasColumnType("TEXT");

                    b.Property<string>("DealerDOTName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<DateTime?>("DeliveryDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryNoteNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("DeliveryNoteType")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DestinationDealerDOTId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DestinationLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DestinationShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceInformation")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DriverId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("ImportBillingShopId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("InvoiceDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("InvoiceNumber")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long?>("OriginShopId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("PickupDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("RequestDeliveryDate")
                        .HasColumnType("TEXT");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SpecialInstruction")
                        .HasColumnType("TEXT");

                    b.Property<byte>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .IsConcurrencyToken()
                        .HasMaxLength(8)
                        .HasColumnType("BLOB");

                    b.HasKey("Id");

                    b.ToTable("DeliveryNote", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.DeliveryNoteEmailReportHistory", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Body")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerEmailAddress")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<long>("DeliveryNoteId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceInformation")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DriverUserId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LanguageCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("Subject")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("DeliveryEmailReportHistory", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Disposition", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("Dispositions", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.FeatureToggleRule", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("RuleGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RuleGroupName")
                        .HasColumnType("TEXT");

                    b.Property<int>("RuleSetId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RuleSetName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("FeatureToggleRules", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.InventorySnapshot", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CreatedByName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("LastDownloadDateTicks")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("OnlyProductionTransferredTires")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ReferenceNumber")
                        .HasColumnType("INTEGER");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("ScannedDetailQuantity")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("ScannedDetailWeight")
                        .HasColumnType("TEXT");

                    b.Property<int>("SnapshotStatus")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SnapshotType")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("InventorySnapshots", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.ItemCode", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsAvailableForRetreader")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("ItemCodes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Language", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DisplayLocaleName")
                        .HasColumnType("TEXT");

                    b.Property<string>("LocaleId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("Languages", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Location", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("AddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("Alias")
                        .HasColumnType("TEXT");

                    b.Property<int?>("CityId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CountryId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<bool>("IsDefault")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("PlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("PostalCode")
                        .HasColumnType("TEXT");

                    b.Property<int?>("RegionId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RegionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("RegionNameShort")
                        .HasColumnType("TEXT");

                    b.Property<string>("RetreadShopIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<byte?>("Type")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("Locations", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.PCTPatternMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<bool>("IsIntermodal")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsMajor")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PCTBrandCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long>("PCTBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PCTBrandName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("PCTPatternCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("RetreadShopIds")
                        .HasColumnType("TEXT");

                    b.Property<string>("UniqueName")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("PCTPatternMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.PCTPatternWidthMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long>("PCTPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("PCTWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreadShopIds")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("PCTPatternWidthMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.PCTWidth", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("CushionGumKGPerMMCircumference")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("CushionGumLBPerINCircumference")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("PCTWidthCodeJALVIRIA")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("PCTWidths", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadShop", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<int>("AutoSyncInterval")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsProductionTransferInUse")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("NotifyAtCollection")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ReportLanguageCode")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ShopNumber")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("ShopTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("UniqueName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("RetreadShops", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadShopFavoriteCushionGumMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("AverageBoxWeight")
                        .HasColumnType("TEXT");

                    b.Property<long>("CushionGumId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long?>("LastActivityId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("Stock")
                        .HasColumnType("TEXT");

                    b.Property<string>("StockUnit")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("RetreadShopFavoriteCushionGumMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadShopFavoritePCTMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("AverageRollWeight")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<bool?>("IsHotRetreading")
                        .HasColumnType("INTEGER");

                    b.Property<byte?>("Labeling")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("MinimumThreshold")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinimumThresholdUnit")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("NominalRollWeightKg")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("NominalRollWeightLbs")
                        .HasColumnType("TEXT");

                    b.Property<int?>("OTD32nd")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("OTDmm")
                        .HasColumnType("TEXT");

                    b.Property<long?>("PCTBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("PCTBrandPatternWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("PCTPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("PCTWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreaderArticleNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("SAPNumberJALVIRIA")
                        .HasColumnType("TEXT");

                    b.Property<string>("SAPNumberRALLEVIA")
                        .HasColumnType("TEXT");

                    b.Property<string>("SS")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("Stock")
                        .HasColumnType("TEXT");

                    b.Property<string>("StockUnit")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<decimal?>("kgperm")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("lbperft")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("RetreadShopFavoritePCTMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadShopPrinter", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("IPAddress")
                        .HasColumnType("TEXT");

                    b.Property<int>("LabelFormat")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("RetreadShopPrinters", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadShopTireSizeMap", b =>
                {
                    b.Property<long>("RetreadShopId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ProductGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SizeIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("RetreadShopId");

                    b.ToTable("RetreadShopTireSizeMaps", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadSizeBrandPattern", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BrandCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long>("BrandId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BrandName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsBrandActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsBrandDeleted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsPatternActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsPatternDeleted")
                        .HasColumnType("INTEGER");

                    b.Property<long>("PatternId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PatternName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductComment")
                        .HasColumnType("TEXT");

                    b.Property<long>("ProductId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("ProductOTD")
                        .HasColumnType("TEXT");

                    b.Property<string>("RetreadShopIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("SizeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SizeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("RetreadSizeBrandPatterns", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreaderCasingGrade", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Grade")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<int>("RetreaderId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("RetreaderCasingGrades", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreaderCasingService", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ItemNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("RetreaderId")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("ServiceCategoryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .HasColumnType("BLOB");

                    b.HasKey("Id");

                    b.ToTable("RetreaderCasingService", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.ScpPreference", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("ScpPreferences", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Station", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<byte>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("Stations", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.TireSizeBrandPattern", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BrandCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("BrandId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BrandName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsBrandActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsBrandDeleted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsPatternActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsPatternDeleted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsSizeInRetreaderSizeGroup")
                        .HasColumnType("INTEGER");

                    b.Property<int>("PatternId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PatternName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductGroupIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ProductId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreadShopIds")
                        .HasColumnType("TEXT");

                    b.Property<int>("SizeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SizeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("TireSizeBrandPatterns", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.Translation", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<long?>("MasterDataCodeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LocaleId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceSet")
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceType")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("Translations", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.User", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DefaultRetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    b.Property<string>("FirstName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LanguageCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("LastName")
                        .HasColumnType("TEXT");

                    b.Property<string>("MobileNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("RetreadShopIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("RetreaderId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("User", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.UserAccountLocationMapping", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<long>("UserId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("UserAccountLocationMapping", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.UserFavorite", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long>("ItemId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Rank")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("UserFavorite", (string)null);

                    b.UseTpcMappingStrategy();
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.UserSetting", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("SettingName")
                        .HasColumnType("TEXT");

                    b.Property<string>("SettingValue")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<long>("UserId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("UserSettings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.WheelType", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ResourceId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.HasKey("Id");

                    b.ToTable("WheelTypes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.WorkOrder", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("BillingShopId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("CollectionDate")
                        .HasColumnType("TEXT");

                    b.Property<long?>("CollectorUserId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerReferenceNo")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DealerAccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DealerAccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DefaultWheelTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("DeviceInformation")
                        .HasColumnType("TEXT");

                    b.Property<long?>("FleetAccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("FleetAccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<bool>("IsForFleet")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsMultiFleet")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsSystemGenerated")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("LeaveScpCasingsOnSite")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("RequestDeliveryDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("RequestedCollectionDate")
                        .HasColumnType("TEXT");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SpecialInstruction")
                        .HasColumnType("TEXT");

                    b.Property<byte>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .IsConcurrencyToken()
                        .HasMaxLength(8)
                        .HasColumnType("BLOB");

                    b.Property<int?>("WorkOrderNumber")
                        .HasColumnType("INTEGER");

                    b.Property<string>("WorkOrderType")
                        .HasColumnType("TEXT");

                    b.Property<short>("WorkOrderTypeId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("WorkOrders", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.WorkOrderSignature", b =>
                {
                    b.Property<long>("WorkOrderId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CollectorName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("CollectorSignature")
                        .HasColumnType("BLOB");

                    b.Property<string>("CustomerName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("CustomerSignature")
                        .HasColumnType("BLOB");

                    b.HasKey("WorkOrderId");

                    b.ToTable("WorkOrderSignature", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.CasingSnapshotDetail", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Barcode")
                        .HasColumnType("TEXT");

                    b.Property<long>("CasingId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("CasingOwnerId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long?>("DOTYear")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DotWeek")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FinishedGoodItemTwoOrThreePartCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("Grade")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsAddedAfterSnapshot")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsRejected")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsScanned")
                        .HasColumnType("INTEGER");

                    b.Property<long>("ItemCodeId")
                        .HasColumnType("INTEGER");

                    b.Property<short?>("LineNumber")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("RepairDesignationId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("ScannedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("ScannedBy")
                        .HasColumnType("TEXT");

                    b.Property<int>("ScannedLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("SnapshotId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TimesRetreaded")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TirePatternId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireSizeId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .HasColumnType("BLOB");

                    b.Property<int?>("WorkOrderNumber")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("CasingSnapshotDetails", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.FinishedGoodsSnapshotDetail", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("AccountLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Barcode")
                        .HasColumnType("TEXT");

                    b.Property<long>("CasingId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("CasingOwnerId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long?>("DOTYear")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DotWeek")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FinishedGoodItemTwoOrThreePartCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("Grade")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsAddedAfterSnapshot")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsRejected")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsScanned")
                        .HasColumnType("INTEGER");

                    b.Property<long>("ItemCodeId")
                        .HasColumnType("INTEGER");

                    b.Property<short?>("LineNumber")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("RepairDesignationId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadPatternId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("ScannedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("ScannedBy")
                        .HasColumnType("TEXT");

                    b.Property<int>("ScannedLocationId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("SnapshotId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TimesRetreaded")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireBrandId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TirePatternId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireSizeId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .HasColumnType("BLOB");

                    b.Property<int?>("WorkOrderNumber")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("FinishedGoodsSnapshotDetails", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.MigrationHistory", b =>
                {
                    b.Property<string>("MigrationId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductVersion")
                        .HasColumnType("TEXT");

                    b.HasKey("MigrationId");

                    b.ToTable("__EFMigrationsHistory", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.PCTInventoryDetailLocal", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("CreatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<long?>("CushionGumId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long?>("PCTBrandPatternWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("Quantity")
                        .HasColumnType("TEXT");

                    b.Property<long>("SnapshotId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("UpdatedBy")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("Version")
                        .IsConcurrencyToken()
                        .HasMaxLength(8)
                        .HasColumnType("BLOB");

                    b.Property<bool>("WaitingSync")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("Weight")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("PCTInventoryDetails", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.PCTInventorySnapshotDetailLocal", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<decimal?>("ComputerAverageWeight")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("ComputerStockLevel")
                        .HasColumnType("TEXT");

                    b.Property<long?>("CushionGumId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(true);

                    b.Property<long?>("PCTBrandPatternWidthId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadShopFavoriteCushionGumMappingId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("RetreadShopFavoritePCTMappingId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("RetreadShopId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("SnapshotId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<bool>("WaitingSync")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("PCTInventorySnapshotDetails", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.SearchableAccount", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<byte?>("AccountTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("AddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("Alias")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("CasingAgeAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ChannelRaw")
                        .HasColumnType("TEXT");

                    b.Property<int?>("CityId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CompanyId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CountryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CountryName")
                        .HasColumnType("TEXT");

                    b.Property<int?>("CustomerReferenceNumberAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DOTAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DefaultTurnAroundDays")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<int?>("GradeAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsEditable")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsFleet")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsLocal")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("NormalizedAddress")
                        .HasColumnType("TEXT");

                    b.Property<string>("NormalizedName")
                        .HasColumnType("TEXT");

                    b.Property<string>("NormalizedPlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("NormalizedRegionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("PlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("PostalCode")
                        .HasColumnType("TEXT");

                    b.Property<int?>("RTDAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("RegionId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RegionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("RegionNameShort")
                        .HasColumnType("TEXT");

                    b.Property<int>("RemovalEvaluationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreaderCustomerNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("RetreaderId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("SAPCountryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SAPNumber")
                        .HasColumnType("TEXT");

                    b.Property<byte>("SCPPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ScrappingRuleId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SearchText")
                        .HasColumnType("TEXT");

                    b.Property<int?>("SegmentId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ShouldPendCollectedSCP")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ShowBuffedDiameterOnLabel")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TireTagAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ToolboxPK")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<int?>("VehicleAccountPreferenceId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("Accounts", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.SearchableAccountLocation", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<long>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("AccountLocationTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("AddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("Alias")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long?>("AssignedBillingShopId")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("CasingAgeAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CityId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CompanyId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CountryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CountryName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerNumber")
                        .HasColumnType("TEXT");

                    b.Property<byte>("CustomerReferenceNumberAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("DOTAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Deleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    b.Property<string>("FleetKey")
                        .HasColumnType("TEXT");

                    b.Property<byte>("GradeAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("IsFleet")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LocationName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MobileNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("NameAlias")
                        .HasColumnType("TEXT");

                    b.Property<string>("NormalizedLocationName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("NotifyAtCollection")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("PostalCode")
                        .HasColumnType("TEXT");

                    b.Property<byte>("RTDAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("RegionId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RegionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("RegionNameShort")
                        .HasColumnType("TEXT");

                    b.Property<byte>("RemovalEvaluationAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreaderCustomerNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("SAPNumber")
                        .HasColumnType("TEXT");

                    b.Property<byte?>("SCPPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ScrappingRuleId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SearchNormalizedAddress")
                        .HasColumnType("TEXT");

                    b.Property<string>("SearchNormalizedName")
                        .HasColumnType("TEXT");

                    b.Property<string>("SearchNormalizedPlaceName")
                        .HasColumnType("TEXT");

                    b.Property<string>("SearchNormalizedRegionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("SearchText")
                        .HasColumnType("TEXT");

                    b.Property<bool>("ShouldPendCollectedSCP")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<byte>("TireTagAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ToolboxPK")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("VehicleAccountLocationPreferenceId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("AccountLocations", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Models.DeliverySignature", b =>
                {
                    b.Property<long>("DeliveryNoteId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CustomerName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("CustomerSignature")
                        .HasColumnType("BLOB");

                    b.Property<string>("DriverName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("DriverSignature")
                        .HasColumnType("BLOB");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.HasKey("DeliveryNoteId");

                    b.ToTable("DeliverySignatures", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Models.MasterDataSyncMetadata", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("DeltaToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("SyncMetadata", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Models.ReceivingSessionCasingStub", b =>
                {
                    b.Property<long>("ReceivingSiteId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("CasingId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Barcode")
                        .HasColumnType("TEXT");

                    b.Property<int>("ScanOrder")
                        .HasColumnType("INTEGER");

                    b.HasKey("ReceivingSiteId", "CasingId");

                    b.ToTable("ReceivingSessionCasings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.DeliveryCasing", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Casing");

                    b.Property<byte?>("CasingTransferStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<long>("DeliveryNoteId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DestinationBarcode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("OriginalCasingStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("TransferredCasingId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TransferredCasingIdList")
                        .HasColumnType("TEXT");

                    b.ToTable("DeliveryCasings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.LoadTruckCasing", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Casing");

                    b.Property<byte?>("CasingTransferStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<long>("DeliveryNoteId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DestinationBarcode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("OriginalCasingStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("TransferredCasingId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TransferredCasingIdList")
                        .HasColumnType("TEXT");

                    b.ToTable("LoadTruckCasings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.MoveCasingCasing", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Casing");

                    b.Property<byte?>("CasingTransferStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<long>("DeliveryNoteId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DestinationBarcode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("OriginalCasingStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("TransferredCasingId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TransferredCasingIdList")
                        .HasColumnType("TEXT");

                    b.ToTable("MoveCasingCasings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.WorkOrderCasing", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Casing");

                    b.ToTable("WorkOrderCasings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.RetreadRejectCondition", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Damage");

                    b.Property<bool>("IsRetreadRejectCondition")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RetreadShopIds")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.ToTable("RetreadRejectConditions", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Api.Models.TireRemovalReason", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.Damage");

                    b.Property<bool>("IsTireRemovalReason")
                        .HasColumnType("INTEGER");

                    b.ToTable("TireRemovalReasons", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.LoadTruckDeliveryNote", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.DeliveryNote");

                    b.ToTable("LoadTruckDeliveryNotes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.MoveCasingDeliveryNote", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.DeliveryNote");

                    b.ToTable("MoveCasingDeliveryNotes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.PendingDeliveryNote", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.DeliveryNote");

                    b.ToTable("PendingDeliveryNotes", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.Collector", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.User");

                    b.ToTable("Collectors", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.UserFavoriteAccountLocationMapping", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.UserAccountLocationMapping");

                    b.ToTable("UserFavoriteAccountLocationMappings", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.UserFavoriteTireBrand", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.UserFavorite");

                    b.ToTable("UserFavoriteTireBrands", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.UserFavoriteTirePattern", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.UserFavorite");

                    b.ToTable("UserFavoriteTirePatterns", (string)null);
                });

            modelBuilder.Entity("Retread.Mobile.Mvvm.Data.UserFavoriteTireSize", b =>
                {
                    b.HasBaseType("Retread.Mobile.Api.Models.UserFavorite");

                    b.ToTable("UserFavoriteTireSizes", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
