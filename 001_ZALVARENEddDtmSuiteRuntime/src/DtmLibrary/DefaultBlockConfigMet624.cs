/*
 * Builds a default block configuration by passing each block definition, with its instance number,
 * to one BlockBuilder made from the stored variables and parameters. Some blocks then get values
 * written through GetVariable by name, block type and instance number.
 */
using ZALVAREN.EddDtmSuite.Runtime.Variables;


namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
	{
	public class DefaultBlockConfigMet624
		{
		private InstanceVariables variables;
		private DeviceDescription.Parameters parameters;

		public DefaultBlockConfigMet624 (InstanceVariables variables, DeviceDescription.Parameters parameters)
			{
			this.variables = variables;
			this.parameters = parameters;
			} // DefaultBlockConfigMet624


		/// <summary>
		/// The same instance number, such as 1, is reused across different block definitions.
		/// </summary>
		public void CreateConfiguration()
			{
			BlockBuilder builder = new BlockBuilder(this.variables, this.parameters);
			builder.CreateBlock(1, new BlockDefEbHart());
			builder.CreateBlock(16, new BlockDefEbStrom());
			builder.CreateBlock(1, new BlockDefFbStandard("1","TAG No. 1"));
			// These writes come after the CreateBlock call for FB instance 1, so they replace any
			// values that call set. FbSourceBlock gets 16, the number used for BlockDefEbStrom
			// above.
			builder.variables.GetVariable("FbType", "FB", 1).ValueInt = 2;
			builder.variables.GetVariable("FbSensorType", "FB", 1).ValueInt = 10;
			builder.variables.GetVariable("FbUnitSel", "FB", 1).ValueInt = 39;
			builder.variables.GetVariable("FbAdjustMinPhysical", "FB", 1).ValueInt = 4;
			builder.variables.GetVariable("FbAdjustMaxPhysical", "FB", 1).ValueInt = 20;
			builder.variables.GetVariable("FbSourceBlock", "FB", 1).ValueInt = 16;
			builder.CreateBlock(1, new BlockDefFailureSignalAB());
			builder.CreateBlock(8, new BlockDefAbStandardRelais("1"));
			builder.CreateBlock(9, new BlockDefAbStandardRelais("0"));
			builder.CreateBlock(10, new BlockDefAbStandardRelais("0"));
			builder.CreateBlock(2, new BlockDefAbStromStd("1"));
			builder.CreateBlock(3, new BlockDefAbStromStd("1"));
			builder.CreateBlock(4, new BlockDefAbStromStd("1"));
			builder.CreateBlock(18, new BlockDefAbDis("1"));
			// Only PB instance 1 gets "1"; instances 2 to 6 get "0".
			for (int i=1; i<=6; i++)
				{
				if (i == 1)
					builder.CreateBlock(i, new BlockDefPB("1"));
				else
					builder.CreateBlock(i, new BlockDefPB("0"));
				}
			// For LT instances 128 to 130, entry 1 of LinTabX and LinTabY is set to 100.0.
			for (int i = 128; i <= 130; i++)
				{
				builder.CreateBlock(i, new BlockDefLT());
				variables.GetVariable("LinTabX", "LT", i, 1).ValueDbl = 100.0;
				variables.GetVariable("LinTabY", "LT", i, 1).ValueDbl = 100.0;
				}
			builder.CreateBlock(0, new BlockDefTB("34"));
			builder.CreateBlock(1, new BlockDefTB("33"));
			builder.CreateBlock(2, new BlockDefTB("33"));

			for (int i = 1; i <= 15; i++)
				{
				builder.CreateBlock(i, new BlockDefMB(0, 0));
				}

			builder.CreateBlock(1, new BlockDefCB("1"));
			} //CreateConfiguration

		} // class DefaultBlockConfigMet624

	} // namespace
