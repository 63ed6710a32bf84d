/*
 * Builds a product catalogue as a tree of labelled nodes, where each node is either a group that
 * holds children or a leaf that holds one product enum value. Leaves come from the three typed
 * constructors and groups from the string constructor. GetAllDevicesList puts the full tree
 * together from fixed lists, plus products that DeviceConfigHelper reports firmware for.
 * ProductIxneren leaves go through the AddFiltered extension, which drops those the caller's
 * filter returns true for, while ProductMios and ProductType leaves are added directly. Group
 * nodes are attached to their parent or the result before they are filled, and later additions
 * still show up because the tree holds the same object references.
 */
using DeviceGenerator;
using IXNEREN.Devices.Resources;
using IXNEREN.Translates;
using ShareIxneren.Devices;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace IXNEREN.Projects.Device
{
  /// <summary>
  /// Nodes are plain mutable objects with public setters and no link back to their parent, so a
  /// node is reached only through the collection that holds it.
  /// </summary>
  public class Cfg_DeviceTreeItem
  {
    #region Properties

    /// <summary>
    /// For a group this is the groupKey as passed in. For a leaf it is a name taken from the
    /// product value: Translate.GetEnumString for ProductType, GetStringNameFromValue for the other
    /// two enums.
    /// </summary>
    public String Key
		{
			get;
			set;
		}

    /// <summary>
    /// The leaf constructors set this to null and the group constructor gives a new empty
    /// collection, so as built here a null test tells a leaf from a group. AddFiltered must only be
    /// called on group nodes, since it calls Group.Add.
    /// </summary>
    public ObservableCollection<Cfg_DeviceTreeItem> Group
		{
			get;
			set;
		}

		/// <summary>
		/// Held as Enum so one tree can mix ProductType, ProductIxneren and ProductMios values;
		/// consumers must test the concrete enum type before casting.
		/// </summary>
		public Enum Device
		{
			get;
			set;
		}

    #endregion Properties


    #region Construction

		/// <summary>
		/// Leaf for a ProductType; it is the only leaf constructor whose Key goes through
		/// Translate.GetEnumString.
		/// </summary>
		public Cfg_DeviceTreeItem(ProductType device)
		{
			Key      = Translate.GetEnumString(device);
			Group    = null;
			Device   = device;
		}

    /// <summary>
    /// Leaf for a ProductIxneren; GetAllDevicesList creates these only inside AddFiltered, so every
    /// one of them has passed the caller's filter.
    /// </summary>
    public Cfg_DeviceTreeItem(ProductIxneren device)
    {
      Key     = device.GetStringNameFromValue<ProductIxneren>();
      Group   = null;
      Device  = device;
    }

    /// <summary>
    /// Leaf for a ProductMios, used for the MIOS group and for ProductMios.Custom under Others.
    /// </summary>
    public Cfg_DeviceTreeItem(ProductMios device)
    {
      Key    = device.GetStringNameFromValue<ProductMios>();
      Group  = null;
      Device = device;
    }


    /// <summary>
    /// Group node. Device is set to ProductIxneren.Unknown rather than left null, so code reading
    /// Device on a group gets that value and not a null reference.
    /// </summary>
    public Cfg_DeviceTreeItem(String groupKey)
    {
      Key     = groupKey;
      Group   = new ObservableCollection<Cfg_DeviceTreeItem>();
      Device  = ProductIxneren.Unknown;
    }

    #endregion Construction


    #region Public methods

    /// <summary>
    /// Builds a fresh tree on every call, so callers may change the result freely. Top-level order
    /// is switches, control units, the ProductMios group, then others. The filter returns true for
    /// products to hide, and it only applies to ProductIxneren entries; ProductMios and ProductType
    /// entries are always listed. A null filter throws ArgumentNullException on the first
    /// AddFiltered call, before anything is returned.
    /// </summary>
    public static ObservableCollection<Cfg_DeviceTreeItem> GetAllDevicesList(Func<ProductIxneren, bool> filter)
    {
      // The result receives exactly four group nodes, in the order they are added below: Switches,
      // control units, MIOS, Others.
      ObservableCollection<Cfg_DeviceTreeItem> list   = new ObservableCollection<Cfg_DeviceTreeItem>();

			// The Switches group holds the four generation subgroups, Gen4 first and Gen1 last,
			// followed by any switch products that the firmware loop near the end appends directly
			// to it.
			Cfg_DeviceTreeItem gen5    = new Cfg_DeviceTreeItem(TM_Text.Switches);
			Cfg_DeviceTreeItem gen4    = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Gen4);

      // With a filter that always returns false, gen4 ends up with all 13 of these entries. A
      // filter that returns true only for NIXOS_8x6_FIBER_GEN4 leaves 12 entries, in the same
      // order with that one skipped.
      gen4.AddFiltered(ProductIxneren.NIXOS_16x13_COPPER_GEN4       , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_16x13_FIBER_GEN4        , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_8x6_COPPER_GEN4         , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_8x6_FIBER_GEN4          , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_8x3_COPPER_GEN4         , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_8x3_FIBER_GEN4          , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_4x3_COPPER_GEN4         , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_4x3_FIBER_GEN4          , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_2C_1F_GEN4    , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_1C_2F_GEN4    , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_2x1_COPPER_GEN4         , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_2x1_FIBER_GEN4          , filter);
      gen4.AddFiltered(ProductIxneren.NIXOS_2x1_MIXED_1C_1F_GEN4    , filter);
      
      // A generation subgroup is attached even when the filter hides all of its products, which
      // leaves an empty group node in the tree.
      gen5.Group.Add(gen4);

			// Gen3 lists 45 products before filtering, each passed through the same filter.
			Cfg_DeviceTreeItem gen3    = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Gen3);

      gen3.AddFiltered(ProductIxneren.NIXOS_16x12_COPPER_GEN3      , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_16x12_FIBER_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_16x12_MIXED_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_15x13_COPPER_GEN3      , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_15x13_FIBER_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x13_COPPER_GEN3      , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x13_FIBER_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x13_MIXED_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x4_COPPER_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x4_FIBER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_14x4_MIXED_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_12x12_COPPER_GEN3      , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_12x12_FIBER_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_12x12_MIXED_GEN3       , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x7_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x7_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x5_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x5_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x5_MIXED_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x3_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x3_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x3_MIXED_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x1_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x1_MIXED_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_8x1_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_6x4_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_6x3_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_6x3_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_1C_2F_GEN3   , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_2C_1F_GEN3   , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_1C_1F_1S_GEN3, filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_TPOE_COPPER_GEN3   , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_TPOE_FIBER_GEN3    , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_TPOE_MIXED_2C_1F_GEN3 , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x3_TPOE_MIXED_1C_2F_GEN3 , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x1_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x1_MIXED_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_4x1_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_2x1_COPPER_GEN3        , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_2x1_MIXED_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_2x1_FIBER_GEN3         , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_2x1_POE_GEN3           , filter);
      gen3.AddFiltered(ProductIxneren.NIXOS_2x2_A_GEN3             , filter);

      gen5.Group.Add(gen3);

			// Gen2 lists 36 products before filtering, beginning with the two TERAE entries.
			Cfg_DeviceTreeItem gen2    = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Gen2);

      gen2.AddFiltered(ProductIxneren.TERAE_40x8_COPPER_B_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.TERAE_40x8_FIBER_B_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_32x12_COPPER_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_32x12_FIBER_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_32x12_MIXED_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_COPPER_B_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_FIBER_B_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_MIXED_B_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_COPPER_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_MIXED_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x8_FIBER_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_24x7_COPPER_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_20x12_COPPER_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_20x12_FIBER_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_20x12_MIXED_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_16x13_COPPER_A_GEN2       , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_16x13_FIBER_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_16x12_COPPER_A_GEN2       , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_16x12_FIBER_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_15x13_COPPER_A_GEN2       , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_15x13_FIBER_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_12x12_COPPER_A_GEN2       , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_12x12_FIBER_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_12x12_MIXED_A_GEN2        , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x8_COPPER_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x8_MIXED_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x8_FIBER_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x5_COPPER_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x5_FIBER_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x5_MIXED_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x3_COPPER_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x3_FIBER_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_8x3_MIXED_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_4x3_COPPER_A_GEN2         , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_4x3_FIBER_A_GEN2          , filter);
      gen2.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_A_GEN2          , filter);

      gen5.Group.Add(gen2);

			// Gen1 is the shortest subgroup, with 5 products, and is the last generation child of
			// Switches.
			Cfg_DeviceTreeItem gen1    = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Gen1);

			gen1.AddFiltered(ProductIxneren.NIXOS_16x13_COPPER_GEN1     , filter);
      gen1.AddFiltered(ProductIxneren.NIXOS_8x8_COPPER_GEN1       , filter);
      gen1.AddFiltered(ProductIxneren.NIXOS_4x4_MIXED_GEN1        , filter);
      gen1.AddFiltered(ProductIxneren.NIXOS_4x3_MIXED_GEN1        , filter);
      gen1.AddFiltered(ProductIxneren.NIXOS_4x3_COPPER_GEN1       , filter);

      gen5.Group.Add(gen1);

			// gen5 is added to the result now but is still appended to by the firmware loop. The
			// list holds the same object, so those later switch entries appear in the returned
			// tree.
			list.Add(gen5);

      // The control units group has 25 filtered entries. The firmware loop never places products
      // here; it sends non-switch products to Others.
      Cfg_DeviceTreeItem cu      = new Cfg_DeviceTreeItem(TM_Text.ControlUnits);

      cu.AddFiltered(ProductIxneren.TERAE_DCP400     , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP900     , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP1300    , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP3300    , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP200     , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP100     , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP1300_CU , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP3300_CU , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP910_G1_A , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP930     , filter);
			cu.AddFiltered(ProductIxneren.TERAE_DCP3310    , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP9500     , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP950     , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP2100    , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP3400     , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP1350    , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP3350    , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP1350_CU , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP3350_CU , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP960     , filter);
      cu.AddFiltered(ProductIxneren.TERAE_DCP3360    , filter);
      cu.AddFiltered(ProductIxneren.NIXOS_DCP1900    , filter);
      cu.AddFiltered(ProductIxneren.NIXOS_DCP1900A   , filter);
      cu.AddFiltered(ProductIxneren.NIXOS_DCP1900B   , filter);
      cu.AddFiltered(ProductIxneren.NIXOS_DCP1910    , filter);

      list.Add(cu);

      /* MIOS DCP devices */
      Cfg_DeviceTreeItem cuNgn      = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Mios.ToUpper());
      
      // Added straight to Group, bypassing AddFiltered, because the filter takes only
      // ProductIxneren values.
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP1300_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP300_HVRDC_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP330_HVRDC_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP300_HVAC_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP330_HVAC_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.NIXOS_DCP5000_MCU_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.NIXOS_DCP500_ECU_CAN_BUS_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.NIXOS_DCP500_ECU_ETHERNET_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.NIXOS_DCP500_ECU_SNMP_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP1500_NGN));
      cuNgn.Group.Add (new Cfg_DeviceTreeItem(ProductMios.TERAE_PowerNode_DCP3300_NGN));
      
      // The MIOS group holds 11 fixed entries at this point and grows later when the ProductMios
      // loop finds firmware lists; its Key is the upper-cased header text.
      list.Add(cuNgn);

      // Others mixes seven ProductType leaves with one ProductMios leaf. Non-switch products from
      // the ProductIxneren loop are appended to it afterwards.
      Cfg_DeviceTreeItem other   = new Cfg_DeviceTreeItem(TM_Text.DeviceTree_Others);

			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.NIXOS_X86));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.TERAE_CIB));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.TERAE_PowerNode));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.TERAE_PowerNode_PLUS));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.TERAE_PowerNode_PRO));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.NIXOS_PowerNode_PRO));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductType.NIXOS_DC_PowerNode_PRO));
			other.Group.Add (new Cfg_DeviceTreeItem(ProductMios.Custom));

      // The products IXNEREN.Simuland4.Devices holds default configurations for, after the entries above, each where
      // the catalogue places it: switches under Switches, the other products under Others, the
      // MIOS modules under MIOS.
      foreach (ProductIxneren p in Enum.GetValues(typeof(ProductIxneren)).Cast<ProductIxneren>().Distinct())
      {
        // A product qualifies only when GetFirmwareList returns a non-empty array. Its port
        // category then picks Switches or Others, and the caller's filter can still hide it.
        // Distinct keeps one pass per enum value, because Enum.GetValues yields a value for every
        // member name, aliases included.
        if (DeviceConfigHelper.GetFirmwareList(p).Length > 0)
          (p.GetPortCategory() == E_PortCategory.Switch ? gen5 : other).AddFiltered(p, filter);
      }
      // Same scan for ProductMios using GetFirmwareMiosList. These products bypass the filter and
      // always land in the MIOS group, after its 11 fixed entries.
      foreach (ProductMios p in Enum.GetValues(typeof(ProductMios)).Cast<ProductMios>().Distinct())
      {
        if (DeviceConfigHelper.GetFirmwareMiosList(p).Length > 0)
          cuNgn.Group.Add (new Cfg_DeviceTreeItem(p));
      }

			// Others is the fourth and last top-level node. It is added only here, after both
			// loops have finished filling it.
			list.Add(other);

      // Nothing is cached, so each call rebuilds every node and queries DeviceConfigHelper again
      // for every enum value of both product enums.
      return list;
    }

    #endregion Public methods
  }
}
