/*
 * Defines an Operation subtype whose three constructor arguments, a source node ID, a destination
 * node ID and an operation number, go unchanged to the base constructor, and which also carries a
 * called-number string.
 */
using System;

namespace ValteMex.Orion.Voip.IpSla
{
    public class CallSetup : Operation
    {
        /// <summary>
        /// Backing field for CalledNumber; it stays null until the setter runs, and nothing here
        /// checks or formats its value.
        /// </summary>
        private string m_calledNumber;

        public CallSetup(int nodeId, int destNodeID, int operationNumber)
            : base(nodeId, destNodeID, operationNumber) {}

        public string CalledNumber
        {
            get
            {
                return m_calledNumber;
            }

            set
            {
                m_calledNumber = value;
            }
        }

        public override void ReadCurrentValues()
        {
            throw new NotImplementedException();
        }

        public override void CreateOnSourceNode()
        {
            throw new NotImplementedException("this method is not implemented");
        }

        public override void StoreOperationResult()
        {
            throw new NotImplementedException();
        }

        protected override void SetDeviceAsResponder(int nodeid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is a fixed value, the same for every CallSetup whatever its constructor arguments.
        /// </summary>
        protected override int TestTypeID
        {
            get
            {
                return 13;
            }
        }
    }
}
