/*
 * Runs a manual check of GetDepartmentResponse.Parse. It feeds in one fixed sample reply, prints
 * the expected and actual name of the first department side by side, and waits for Enter so the
 * console stays open.
 */
using System;
using OneContact.Net;

namespace Test
{
    class Program
    {
        static void Main(string[] args)
        {
            // The sample holds eight departs elements, which matches its count and current values
            // of 8. Department 850001 is the level 0 entry with an empty parentDepart, and the
            // other seven are level 1 entries whose parent is 850001.
            string xml = @"<message><user><time>2015-02-27 15:35:09</time><command>OAQueryDepartmentResp</command><isresult>1</isresult><mobilecode>01200000000</mobilecode><type>pda</type><business>XN</business><serialid>1508608</serialid></user><body><count>8</count><current>8</current><result>1</result><cause>部门查询成功！</cause><departs><companyId>915722</companyId><departId>850005</departId><departVasId>103651</departVasId><departLevel>1</departLevel><departName>Ban giam doc</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850008</departId><departVasId>103672</departVasId><departLevel>1</departLevel><departName>ChiNhanh</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850001</departId><departVasId>103643</departVasId><departLevel>0</departLevel><departName>Sample Trading Company</departName><parentDepart></parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850004</departId><departVasId>103650</departVasId><departLevel>1</departLevel><departName>Phong cham soc khach hang</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850007</departId><departVasId>103653</departVasId><departLevel>1</departLevel><departName>Phong hanh chinh nhan su</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850003</departId><departVasId>103649</departVasId><departLevel>1</departLevel><departName>Phong kinh doanh</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850002</departId><departVasId>103648</departVasId><departLevel>1</departLevel><departName>Phong ky thuat</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs><departs><companyId>915722</companyId><departId>850006</departId><departVasId>103652</departVasId><departLevel>1</departLevel><departName>Test</departName><parentDepart>850001</parentDepart><orderNo>0</orderNo></departs></body></message>";
            GetDepartmentResponse response = GetDepartmentResponse.Parse(xml);
            // Departs keeps document order, so index 0 is the first departs element, Ban giam doc,
            // not the level 0 entry that appears third. This line relies on Parse returning an
            // object with a filled Body.
            Console.WriteLine("Expected: '{0}', Actual: '{1}'", "Ban giam doc", response.Body.Departs[0].DepartName);
            // Blocks until Enter is pressed, so the printed comparison can be read before the
            // console window closes.
            Console.ReadLine();
        }
    }
}
