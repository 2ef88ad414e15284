INSERT INTO aspnet_Users (UserId, UserName) VALUES
  ('5d0c1b6e-1f43-4d8a-9a51-2f6b3c7e8a01', 'rahimi'),
  ('9b7e2c44-6a1d-4e0f-8c3b-71d5e9a2f402', 'karimi');
INSERT INTO tbl_Village (ID, Name, Khanevar, Population) VALUES
  ('0f3a8d21-7c54-4b9e-a1d6-3e8f2b7c9d10', 'Abyaneh', 120, 480),
  ('c2e6b9f4-3d18-47a5-b0c7-8f1e4a6d2b20', 'Masuleh', 200, 900);
INSERT INTO tbl_Contract (ID, VillageID, UserID, ContractDate, ContractNumber) VALUES
  ('a1b2c3d4-0001-4000-8000-000000000001', '0f3a8d21-7c54-4b9e-a1d6-3e8f2b7c9d10', '5d0c1b6e-1f43-4d8a-9a51-2f6b3c7e8a01', '2020-03-20 00:00:00', 'C-1'),
  ('a1b2c3d4-0002-4000-8000-000000000002', 'c2e6b9f4-3d18-47a5-b0c7-8f1e4a6d2b20', '5d0c1b6e-1f43-4d8a-9a51-2f6b3c7e8a01', '2021-06-01 00:00:00', 'C-2'),
  ('a1b2c3d4-0003-4000-8000-000000000003', 'c2e6b9f4-3d18-47a5-b0c7-8f1e4a6d2b20', '9b7e2c44-6a1d-4e0f-8c3b-71d5e9a2f402', '2022-01-15 00:00:00', 'C-3');
